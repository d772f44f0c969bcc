/*
 * Shows a modal picker where the user chooses either a desktop program from a folder tree or a
 * Store app from a list, and hands the choice back to the caller. The constructor starts two
 * BackgroundWorkers to load the desktop and Store models. If a model reports it is already loaded,
 * that tab is filled at once instead. Each worker's completion handler returns to the UI thread to
 * build its tab. Selection events and tab switches switch the OK button on and off. OK copies the
 * chosen item into a GetAppInfo and marks the result OK before closing, and the public properties
 * read that stored choice.
 */
namespace CustomizeKeyAppSelDlg
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using CustomizeKeyAppSelDlg.AppSelectInterface;
    using System.Windows.Media;
    using CustomizeKeyAppSelDlg.Model;
    using System.ComponentModel;

    using TreeNode = System.Windows.Forms.TreeNode;
    using ImageList = System.Windows.Forms.ImageList;
    using Bitmap = System.Drawing.Bitmap;
    using System.Drawing.Imaging;

    /// <summary>
    /// Process entry point; Main is marked STAThread because Windows Forms dialogs need a
    /// single-threaded apartment, and it blocks in ShowDialog until the SmartKeyWindow closes.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static public void Main()
        {
            SmartKeyWindow w = new SmartKeyWindow();
            w.ShowDialog();
        }
    }
    public class SelectAppDialog : Form
    {
        #region class variables

        /// <summary>
        /// Holds the two tab icons under the keys StoreAppKey and StandAloneAppKey. Each tab's
        /// ImageKey only resolves once its model has loaded and added the matching image.
        /// </summary>
        private ImageList tabImageList = new ImageList();

        #region Private Members

        private GetAppInfo _getAppInfo;
        /// <summary>
        /// Stays at its default value unless OK or Cancel is clicked, so closing the window by
        /// other means leaves it unchanged.
        /// </summary>
        private SelectAppDlgResult _selectAppDlgResult;
        /// <summary>
        /// Set from the constructor argument, or from the OS major version when that argument is
        /// false.
        /// </summary>
        private bool _bIsWin10 = false;

        #endregion

        #region Constants
        /// <summary>
        /// Background behind the Store tab icon, parsed by WPF's ColorConverter in InitStoreApps.
        /// </summary>
        private const string BgColor = "#00aff0";
        private const string StoreAppKeyImageList = "StoreAppKey";
        private const string StandAloneAppKeyImageList = "StandAloneAppKey";
        #endregion

        #endregion
        #region Constructor and Destructor

        /// <summary>
        /// Constructor of SelectAppDialog
        /// </summary>
        /// <param name="bIsWin10">true if the system is known to be Windows 10 or later</param>
        public SelectAppDialog(bool bIsWin10 = false)
        {
            this.InitializeComponent();
            // Both tabs' ImageKey is set once their model has loaded, in either order; Mono's
            // TabPage.ImageKey needs the tab control's image list already in place.
            this.MainTabControl.ImageList = tabImageList;

            // Hooked first so the closed flag is set even if later setup throws; the worker
            // completion handlers check that flag.
            FormClosed += SelectAppDialog_FormClosed;
            try
            {
                Application.EnableVisualStyles();
                // The desktop model is only loaded on a worker when it is not loaded yet; a loaded
                // model fills the tree right here on the UI thread.
                if (!DesktopAppSelectorModel.Instance.IsLoaded())
                {
                    _bStandAloneAppWorker.DoWork += StandAloneAppWorker_DoWork;
                    _bStandAloneAppWorker.RunWorkerCompleted += StandAloneAppWorker_RunWorkerCompleted;
                    _bStandAloneAppWorker.RunWorkerAsync();
                }
                else
                {
                    InitStandAloneApps();
                }

                this._bIsWin10 = bIsWin10;
                this.Text = Properties.Resources.strtitle;
                this.tabPageStdAloneApp.Text = Properties.Resources.strstandaloneapp;
                if (!this._bIsWin10)
                {
                    OSVERSIONINFO osvi;

                    osvi = default(OSVERSIONINFO);
                    // GetVersionEx reads dwOSVersionInfoSize to know the structure layout, so it
                    // must be filled in before the call.
                    osvi.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO));


                    NativeMethods.GetVersionEx(ref osvi);

                    // Any major version of 10 or more counts, so a later major version is also
                    // treated as Windows 10.
                    this._bIsWin10 = osvi.dwMajorVersion >= 10;
                }

                if (!UAPAppSelectorModel.Instance.IsLoaded())
                {
                    _bStoreAppWorker.DoWork += StoreAppWorker_DoWork;
                    _bStoreAppWorker.RunWorkerCompleted += StoreAppWorker_RunWorkerCompleted;
                    _bStoreAppWorker.RunWorkerAsync();
                }
                else
                {
                    InitStoreApps();
                }

                this.treeViewStandAloneApp.AfterSelect += TreeViewStandAloneApp_AfterSelect;
                // OK starts disabled and is only enabled by a file selection in the tree, a list
                // item selection, or a return to the first tab with a tree node selected.
                this.OKButton.Enabled = false;
            }
            catch (Exception)
            {
            }

            // Load and Activated are hooked after the try block, so they are attached even if
            // setup threw and the catch discarded the exception.
            this.Load += this.SelectAppDialog_Load;
            this.Activated += SelectAppDialog_Activated;
        }

        /// <summary>
        /// Set once the form has closed, so a worker that finishes later does not touch the form's
        /// controls through Invoke.
        /// </summary>
        private bool _isCanceled = false;
        /// <summary>
        /// One worker per model, so the two loads run in parallel and finish in either order.
        /// </summary>
        private BackgroundWorker _bStandAloneAppWorker = new BackgroundWorker();
        private BackgroundWorker _bStoreAppWorker = new BackgroundWorker();

        private void SelectAppDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._isCanceled = true;
        }

        private void StoreAppWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this._isCanceled)
            {
                return;
            }

            // Invoke runs InitStoreApps synchronously on the thread that owns the form's handle,
            // since controls must only be changed from that thread.
            this.Invoke(new MethodInvoker(() =>
            {
                InitStoreApps();
            }));
        }

        private void StoreAppWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread; it only fills the model and touches no controls.
            UAPAppSelectorModel.Instance.LoadApps();
        }

        private void ListViewStoreApp_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        private void InitStandAloneApps()
        {
            try
            {
                // Registers the tab icon before the tree is built, so ImageKey at the end of this
                // method finds it in tabImageList.
                tabImageList.Images.Add(StandAloneAppKeyImageList, DesktopAppSelectorModel.Instance.Win10StandaloneApplicationImage);

                var mainItem = DesktopAppSelectorModel.Instance.DesktopDirectoryItem;

                // The root node gets no Tag, so selecting it leaves the OK button as it was.
                var node = new TreeNode(mainItem.Name);
                node.ImageKey = mainItem.ImageKey;
                node.SelectedImageKey = mainItem.ImageKey;

                // The tree uses the model's own ImageList, so every ImageKey set in
                // PopulateTreeView, including "Folder", must name an image in that list.
                this.treeViewStandAloneApp.ImageList = DesktopAppSelectorModel.Instance.ImageList;

                this.PopulateTreeView(mainItem.Items, node);
                this.treeViewStandAloneApp.Nodes.Add(node);

                node.Expand();

                // Set only after the tree is built; an exception earlier in the try skips it, and
                // the tab then shows no icon.
                this.tabPageStdAloneApp.ImageKey = StandAloneAppKeyImageList;

                this.MainTabControl.Dock = DockStyle.Fill;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Draws the image file at largeBmp stretched onto a 100 by 100 premultiplied-ARGB bitmap
        /// over a solid fill of color. A 48 by 48 icon becomes 100 by 100, and its transparent
        /// pixels show the fill. The source bitmap and Graphics are disposed here, while the caller
        /// owns the returned bitmap.
        /// </summary>
        public Bitmap SetBkColor(string largeBmp, System.Drawing.Color color)
        {
            Bitmap resultImage = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            using (Bitmap inputImage = new Bitmap(largeBmp))
            using (Graphics g = Graphics.FromImage(resultImage))
            {
                g.Clear(color);
                g.DrawImage(inputImage, new Rectangle(0, 0, resultImage.Width, resultImage.Height));
            }

            return resultImage;
        }

        private void InitStoreApps()
        {
            try
            {
                this.tabPageStoreApp.Text = Properties.Resources.strstoreapp;
                this.OKButton.Text = UAPAppSelectorModel.Instance.StrOK;
                this.CancelBtn.Text = UAPAppSelectorModel.Instance.StrCancel;

                // Details view with a hidden header and one 500-pixel column gives a single list
                // of names with small icons.
                this.listViewStoreApp.View = System.Windows.Forms.View.Details;
                this.listViewStoreApp.HeaderStyle = ColumnHeaderStyle.None;

                this.listViewStoreApp.Columns.Add("", 500);

                // The hex string has no alpha digits, so it parses fully opaque; for "#00aff0"
                // that gives A 255, R 0, G 175, B 240. Those four components are copied into a
                // GDI+ Color because WPF and Drawing colors are separate types.
                System.Windows.Media.Color db = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(BgColor);
                System.Drawing.Color dbBgColor = System.Drawing.Color.FromArgb(db.A, db.R, db.G, db.B);

                // If the model has a Store icon path, that icon is drawn over the blue background.
                // If not, the desktop model's system-tools image is used, and when that is also
                // null the Store tab gets no icon.
                if (!string.IsNullOrEmpty(UAPAppSelectorModel.Instance.StoreApplicationIcon))
                {
                    tabImageList.Images.Add(StoreAppKeyImageList, SetBkColor(UAPAppSelectorModel.Instance.StoreApplicationIcon, dbBgColor));

                    this.tabPageStoreApp.ImageKey = StoreAppKeyImageList;
                }
                else
                {
                    if (DesktopAppSelectorModel.Instance.Win10SystemToolsImage != null)
                    {
                        this.tabImageList.Images.Add(StoreAppKeyImageList, DesktopAppSelectorModel.Instance.Win10SystemToolsImage);
                        this.tabPageStoreApp.ImageKey = StoreAppKeyImageList;
                    }
                }

                // The ListViewItems built in PopulateListView name their image by app.ImageKey,
                // which must exist in this model ImageList.
                this.listViewStoreApp.SmallImageList = UAPAppSelectorModel.Instance.ImageList;

                this.listViewStoreApp.OwnerDraw = false;
                // Called after the image lists are set, so new items resolve their icons as they
                // are added.
                this.PopulateListView();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void StandAloneAppWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this._isCanceled)
            {
                return;
            }

            // Same pattern as the Store completion: skip when closed, otherwise rebuild the tree
            // tab on the UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                InitStandAloneApps();
            }));
        }

        private void StandAloneAppWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DesktopAppSelectorModel.Instance.LoadApps();
        }

        #region Private methods


        /// <summary>
        /// Occurs after TreeViewStandAloneApp has been selected
        /// </summary>
        /// <param name="sender">The treeView is the sender</param>
        /// <param name="e">The event data</param>
        private void TreeViewStandAloneApp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only nodes built by PopulateTreeView carry an Item Tag. A File enables OK and a
            // Directory disables it, while any other ItemType leaves the button unchanged.
            if (e.Node.Tag != null)
            {
                var selecteditem = e.Node.Tag as Item;
                if (selecteditem != null)
                {
                    if (selecteditem.ItemType == ItemType.File)
                    {
                        this.OKButton.Enabled = true;
                    }
                    else if (selecteditem.ItemType == ItemType.Directory)
                    {
                        this.OKButton.Enabled = false;
                    }
                }
            }
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Full Name
        /// </summary>
        public string FullName
        {
            get
            {
                // Reads through _getAppInfo, which is null until OK succeeds with a selection, so
                // read SelectApplicationResult before any of these properties. For a standalone
                // pick FullName is never assigned.
                return _getAppInfo.FullName;
            }
        }

        /// <summary>
        /// AUMID for uwp app. Main Exe Path for standalone app
        /// </summary>
        public string AppPath
        {
            get
            {
                // Filled from Item.Path for the tree tab and from AppUserModelId for the Store
                // tab.
                return _getAppInfo.AppPath;
            }
        }

        /// <summary>
        /// DisplayName
        /// </summary>
        public string AppDisplayName
        {
            get
            {
                return _getAppInfo.DisplayName;
            }
        }

        /// <summary>
        /// SelectedApp Type
        /// </summary>
        public AppType SelectedAppType
        {
            get
            {
                return _getAppInfo.ApplicationType;
            }
        }

        /// <summary>
        /// SelectApplicationResult
        /// </summary>
        public SelectAppDlgResult SelectApplicationResult
        {
            get
            {
                return _selectAppDlgResult;
            }
        }

        /// <summary>
        /// Get Application Info
        /// </summary>
        public GetAppInfo GetApplicationInfo
        {
            get
            {
                return _getAppInfo;
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// SelectAppDialog_Activated
        /// </summary>
        /// <param name="sender">The subDlg is the sender</param>
        /// <param name="e">The event data</param>
        private void SelectAppDialog_Activated(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// SelectAppDialog_Load
        /// </summary>
        /// <param name="sender">The subDlg is the sender</param>
        /// <param name="e">The event data</param>
        private void SelectAppDialog_Load(object sender, EventArgs e)
        {
            // Gives Cancel the initial keyboard focus once the form has loaded and its controls
            // can take focus.
            CancelBtn.Focus();
            CancelBtn.Select();
        }
        /// <summary>
        /// Cancel Button click handler
        /// </summary>
        /// <param name="sender">The button is the sender</param>
        /// <param name="e">The event data</param>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            _selectAppDlgResult = SelectAppDlgResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// OK Button click handler
        /// </summary>
        /// <param name="sender">The OKButton is the sender</param>
        /// <param name="e">The event data</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Tab index 0 is the standalone tree and index 1 the Store list, following the order
            // the tabs are added in InitializeComponent. In either tab, when the Tag is not of the
            // expected type, the result is not set to OK but the dialog still closes.
            if (MainTabControl.SelectedIndex == 0)
            {
                var item = treeViewStandAloneApp.SelectedNode.Tag as Item;
                if (item != null)
                {
                    _getAppInfo = new GetAppInfo();
                    _getAppInfo.DisplayName = item.Name;
                    // The tree item supplies its own AppType, while Store entries below are always
                    // recorded as AppType.UAP.
                    _getAppInfo.ApplicationType = item.Type;
                    _getAppInfo.AppPath = item.Path;

                    _selectAppDlgResult = SelectAppDlgResult.OK;
                }
            }
            else if (MainTabControl.SelectedIndex == 1)
            {
                if (listViewStoreApp.SelectedItems != null && listViewStoreApp.SelectedItems.Count != 0)
                {
                    var item = listViewStoreApp.SelectedItems[0].Tag as UAPModelInfo;
                    if (item != null)
                    {
                        _getAppInfo = new GetAppInfo();
                        _getAppInfo.DisplayName = item.DisplayName;
                        _getAppInfo.ApplicationType = AppType.UAP;
                        _getAppInfo.AppPath = item.AppUserModelId;
                        _getAppInfo.FullName = item.FullName;

                        _selectAppDlgResult = SelectAppDlgResult.OK;
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// Populate StoreApp ListView
        /// </summary>
        private void PopulateListView()
        {
            // Items are only added while nothing is selected. Each ListViewItem carries its
            // UAPModelInfo in Tag, and OKButton_Click reads the selection back from that Tag.
            if (listViewStoreApp.SelectedItems != null && listViewStoreApp.SelectedItems.Count == 0)
            {
                foreach (UAPModelInfo app in UAPAppSelectorModel.Instance.UAPModelList)
                {
                    var listItem = new ListViewItem(app.DisplayName, app.ImageKey);
                    listItem.Tag = app;
                    listViewStoreApp.Items.Add(listItem);
                }
            }
        }
        /// <summary>
        /// Populate StandAloneAppTreeView
        /// </summary>
        /// <param name="currentItems"></param>
        /// <param name="parentNodeToAdd"></param>
        private void PopulateTreeView(List<Item> currentItems, TreeNode parentNodeToAdd)
        {
            // Recurses once per nested directory, so recursion depth equals folder nesting depth.
            // Items whose ItemType is neither Directory nor File are skipped.
            foreach (Item item in currentItems)
            {
                // If the item is a directory than it's tag should be a DirectoryItem and we could use a recursive call
                if (item.ItemType == ItemType.Directory)
                {
                    // The item is a directory, so cast the Item to DirectoryItem ...
                    var currentDirectory = item as DirectoryItem;
                    // ... create a new node for the directory ...
                    var node = new TreeNode(item.Name);
                    // Directory nodes keep their DirectoryItem in Tag so that selecting one
                    // disables OK in the AfterSelect handler.
                    node.Tag = currentDirectory;
                    node.ImageKey = "Folder";
                    node.SelectedImageKey = "Folder";

                    // ... make a recursive call to PopulateTreeView with the items of the current directory ...
                    this.PopulateTreeView(currentDirectory.Items, node);
                    // ... add the node to the parent ...
                    parentNodeToAdd.Nodes.Add(node);
                    // Expanded after being attached to its parent, so the whole tree opens fully
                    // once the root is expanded in InitStandAloneApps.
                    node.Expand();
                }
                else
                {
                    if (item.ItemType == ItemType.File)
                    {
                        // If the item is a file, it has no `Items`, then it is the stopping condition for our recursive calling
                        var node = new TreeNode(item.Name);

                        // Files use their own ImageKey for both states, so the icon does not
                        // change when the node is selected.
                        node.ImageKey = item.ImageKey;
                        node.SelectedImageKey = item.ImageKey;

                        // set the tag property to the current item
                        node.Tag = item;
                        // add the node to the parent node
                        parentNodeToAdd.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// listViewStoreApp_ItemSelectionChanged
        /// </summary>
        /// <param name="sender">The listView is the sender</param>
        /// <param name="e">The event data</param>
        private void listViewStoreApp_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Only a newly selected item turns OK on; a deselection alone leaves it enabled.
                if (e.IsSelected)
                {
                    this.OKButton.Enabled = true;
                }
                
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// MainTabControl_Selected
        /// </summary>
        /// <param name="sender">The MainTabControl is the sender</param>
        /// <param name="e">The event data</param>
        private void MainTabControl_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                // Switching tabs clears the other tab's selection, so OKButton_Click reads only
                // the visible tab. The Store tab starts with OK disabled until a list item is
                // picked. The tree tab enables OK for any selected node, directories included.
                if (MainTabControl.SelectedIndex == 0)
                {
                    this.listViewStoreApp.SelectedItems.Clear();

                    if (this.treeViewStandAloneApp.SelectedNode != null)
                    {
                        this.OKButton.Enabled = true;
                    }
                    else
                    {
                        this.OKButton.Enabled = false;
                    }
                }
                else if (MainTabControl.SelectedIndex == 1)
                {
                    this.treeViewStandAloneApp.SelectedNode = null;
                    this.OKButton.Enabled = false;
                }
            }
            catch (Exception)
            { }
        }

        

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl MainTabControl;
        private System.Windows.Forms.TabPage tabPageStdAloneApp;
        private System.Windows.Forms.TabPage tabPageStoreApp;
        private System.Windows.Forms.TreeView treeViewStandAloneApp;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.ListView listViewStoreApp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from the finalizer,
            // and then lets the base Form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size, topmost dialog with no icon, holding the two-tab control and the
        /// OK and Cancel buttons. It wires the tab, list and button handlers; the constructor later
        /// replaces the captions with resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.tabPageStdAloneApp = new System.Windows.Forms.TabPage();
            this.treeViewStandAloneApp = new System.Windows.Forms.TreeView();
            this.tabPageStoreApp = new System.Windows.Forms.TabPage();
            this.listViewStoreApp = new System.Windows.Forms.ListView();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.MainTabControl.SuspendLayout();
            this.tabPageStdAloneApp.SuspendLayout();
            this.tabPageStoreApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.tabPageStdAloneApp);
            this.MainTabControl.Controls.Add(this.tabPageStoreApp);
            this.MainTabControl.Location = new System.Drawing.Point(12, 12);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(471, 447);
            this.MainTabControl.TabIndex = 0;
            this.MainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.MainTabControl_Selected);
            // 
            // tabPageStdAloneApp
            // 
            this.tabPageStdAloneApp.Controls.Add(this.treeViewStandAloneApp);
            this.tabPageStdAloneApp.Location = new System.Drawing.Point(4, 22);
            this.tabPageStdAloneApp.Name = "tabPageStdAloneApp";
            this.tabPageStdAloneApp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStdAloneApp.Size = new System.Drawing.Size(463, 421);
            this.tabPageStdAloneApp.TabIndex = 0;
            this.tabPageStdAloneApp.Text = "Standalone Applications";
            this.tabPageStdAloneApp.UseVisualStyleBackColor = true;
            // 
            // treeViewStandAloneApp
            // 
            this.treeViewStandAloneApp.Location = new System.Drawing.Point(3, 8);
            this.treeViewStandAloneApp.Name = "treeViewStandAloneApp";
            this.treeViewStandAloneApp.Size = new System.Drawing.Size(467, 421);
            this.treeViewStandAloneApp.TabIndex = 0;
            // 
            // tabPageStoreApp
            // 
            this.tabPageStoreApp.Controls.Add(this.listViewStoreApp);
            this.tabPageStoreApp.Location = new System.Drawing.Point(4, 22);
            this.tabPageStoreApp.Name = "tabPageStoreApp";
            this.tabPageStoreApp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStoreApp.Size = new System.Drawing.Size(463, 421);
            this.tabPageStoreApp.TabIndex = 1;
            this.tabPageStoreApp.Text = "Store Applications";
            this.tabPageStoreApp.UseVisualStyleBackColor = true;
            // 
            // listViewStoreApp
            // 
            this.listViewStoreApp.Location = new System.Drawing.Point(0, 0);
            this.listViewStoreApp.Name = "listViewStoreApp";
            this.listViewStoreApp.Size = new System.Drawing.Size(467, 421);
            this.listViewStoreApp.TabIndex = 0;
            this.listViewStoreApp.UseCompatibleStateImageBehavior = false;
            this.listViewStoreApp.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewStoreApp_ItemSelectionChanged);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(253, 473);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 34);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "O&K";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(373, 473);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(100, 34);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "&Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // SelectAppDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 525);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MainTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAppDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Application";
            this.TopMost = true;
            this.MainTabControl.ResumeLayout(false);
            this.tabPageStdAloneApp.ResumeLayout(false);
            this.tabPageStoreApp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
