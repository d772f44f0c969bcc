/*
 * Runs a WPF dialog in which the user picks either a desktop application from a tree or a store
 * package from a list, and hands the pick back through the ISelectApplication properties. The
 * constructor sets the resource culture, theme and localized texts. It then fills each tab from a
 * shared singleton model. When a model is not loaded yet, a BackgroundWorker loads it first and
 * the bound collection is filled back on the window's thread. Selection handlers enable the OK
 * button, OK copies the chosen item into the GetAppInfo record and hides the window, and every
 * close attempt becomes a hide with a Cancel result. The theme dictionary follows system parameter
 * changes until Dispose unhooks the static handler.
 */
using CustomizeKeyAppSelDlg.AppSelectInterface;
using CustomizeKeyAppSelDlg.Model;
using CustomizeKeyAppSelDlg.Properties;
using CustomizeKeyAppSelDlg.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Windows.System.UserProfile;

namespace CustomizeKeyAppSelDlg
{
    /// <summary>
    /// SmartKeyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SmartKeyWindow : Window, INotifyPropertyChanged, IDisposable, ISelectApplication
    {
        /// <summary>
        /// Win32 import whose DLL lookup is limited to the System32 directory.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        [System.Runtime.InteropServices.DefaultDllImportSearchPaths(System.Runtime.InteropServices.DllImportSearchPath.System32)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Each worker is wired and started at most once, in the constructor, and only when its
        /// model reports it is not loaded; its DoWork fills the singleton off the UI thread.
        /// </summary>
        BackgroundWorker _bStandAloneAppWorker = new BackgroundWorker();
        BackgroundWorker _bStoreAppWorker = new BackgroundWorker();

        private bool _bIsWin10;
        private bool _bIsWin8Latest;
        /// <summary>
        /// Holds the last accepted selection; only OKBtn_Click writes to it, so after a Cancel it
        /// still carries whatever an earlier OK stored.
        /// </summary>
        GetAppInfo _getAppInfo;
        /// <summary>
        /// Starts at the enum's default value until OK, Cancel or a close attempt sets it.
        /// </summary>
        SelectAppDlgResult _selectAppDlgResult;

        private ObservableCollection<Item> _aloneApps = new ObservableCollection<Item>();
        /// <summary>
        /// Bound list for the desktop tab; InitStandAloneApps puts a single root directory item in
        /// it.
        /// </summary>
        public ObservableCollection<Item> AloneApps
        {
            get { return _aloneApps; }
            set
            {
                _aloneApps = value;
                OnPropertyChanged("AloneApps");
            }
        }

        private ObservableCollection<PackageView> _storeApps = new ObservableCollection<PackageView>();
        /// <summary>
        /// Replacing the collection raises PropertyChanged so bindings pick up the new instance;
        /// InitStoreApps uses this to swap in the model's own Packages collection.
        /// </summary>
        public ObservableCollection<PackageView> StoreApps
        {
            get { return _storeApps; }
            set
            {
                _storeApps = value;
                OnPropertyChanged("StoreApps");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass their names explicitly; CallerMemberName only supplies the name when a
        /// caller omits it.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public SmartKeyWindow()
        {
            InitializeComponent();
            // Must run before the Properties.Resources strings below are read, since they resolve
            // against the culture it sets.
            MatchCultureInfo();
            InitTheme();
            // A static event; the handler keeps this window reachable until Dispose removes it.
            SystemParameters.StaticPropertyChanged += SystemParameters_StaticPropertyChanged;

            Title = Properties.Resources.strtitle;
            TitleTBK.Text = Title;
            CustomizeKeyTip1.Text = Properties.Resources.CustomizeKeyTip1;
            CustomizeKeyTip2.Text = Properties.Resources.CustomizeKeyTip2;
            OkBtn.Content = Properties.Resources.OK;
            CancelBtn.Content = Properties.Resources.cancle;

            // OK stays disabled until a FileItem in the tree or a PackageView in the store list is
            // selected.
            this.OkBtn.IsEnabled = false;

            this.AloneTabItem.Header = Properties.Resources.strstandaloneapp;
            _getAppInfo = new GetAppInfo();

            this.Closing += SmartKeyWindow_Closing;

            Activated += SmartKeyWindow_Activated;

            try
            {
                OSVERSIONINFO info = new OSVERSIONINFO();
                info.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO));
                NativeMethods.GetVersionEx(ref info);
                // Example: version 10.0 sets _bIsWin10, 6.3 sets _bIsWin8Latest, and 6.2 sets
                // neither.
                _bIsWin10 = (info.dwMajorVersion >= 10);
                _bIsWin8Latest = (info.dwMajorVersion == 6 && info.dwMinorVersion == 3);
                // If the model is already loaded, the tree is filled synchronously here; otherwise
                // the completed handler fills it later, so the tab can first appear empty.
                if (!DesktopAppSelectorModel.Instance.IsLoaded())
                {
                    _bStandAloneAppWorker.DoWork += _bStandAloneAppWorker_DoWork;
                    _bStandAloneAppWorker.RunWorkerCompleted += _bStandAloneAppWorker_RunWorkerCompleted;
                    _bStandAloneAppWorker.RunWorkerAsync();
                }
                else
                {
                    InitStandAloneApps();
                }
                
                    // The store tab is shown and given its header on every run, whatever the
                    // version flags above hold.
                    StoreTabItem.Visibility = Visibility.Visible;
                    StoreTabItem.Header = Properties.Resources.strstoreapp;
                    if (!UAPAppSelectorModel.Instance.IsLoaded())
                    {
                        _bStoreAppWorker.DoWork += _bStoreAppWorker_DoWork;
                        _bStoreAppWorker.RunWorkerCompleted += _bStoreAppWorker_RunWorkerCompleted;
                        _bStoreAppWorker.RunWorkerAsync();
                    }
                    else
                    {
                        InitStoreApps();
                    } 
                // DataContext is set last, so if anything above throws, the catch returns before
                // it is set and the AloneApps and StoreApps bindings have no source.
                this.DataContext = this;
            }
            catch (Exception)
            {
                return;
            }
        }

        private void _bStoreAppWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Dispatcher.Invoke runs InitStoreApps synchronously on the window's thread, where the
            // bound collection may be changed.
            this.Dispatcher.Invoke(() =>
            {
                this.InitStoreApps();
            });
        }

        private void _bStoreAppWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread; the UI reads the model only after completion.
            UAPAppSelectorModel.Instance.LoadApps();
        }

        private void _bStandAloneAppWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.InitStandAloneApps();
            });
        }

        private void _bStandAloneAppWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DesktopAppSelectorModel.Instance.LoadApps();
        }

        private void SmartKeyWindow_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closing is always cancelled, so the window is only ever hidden; Cancel, the title-bar
        /// close button and Close() all end here and answer Cancel, so a reused window does not
        /// keep an earlier OK. The same instance and its GetAppInfo stay readable through the
        /// ISelectApplication properties after the dialog disappears.
        /// </summary>
        private void SmartKeyWindow_Closing(object sender, CancelEventArgs e)
        {
            _selectAppDlgResult = SelectAppDlgResult.Cancel;
            // block close call
            e.Cancel = true;
            // hide but not close
            Visibility = System.Windows.Visibility.Hidden;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            _selectAppDlgResult = SelectAppDlgResult.Cancel;
            Close();
        }

        /// <summary>
        /// OK hides the window directly rather than calling Close(), so _selectAppDlgResult stays
        /// OK; going through Close() would still only hide, but the Closing handler answers Cancel.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // The selected tab decides the source: a FileItem from the tree or a PackageView from
            // the store list; with neither tab selected nothing happens.
            if (this.AloneTabItem.IsSelected)
            {
                object obj = AloneTreeView.SelectedItem;
                // Exact type match: a DirectoryItem, or any type derived from FileItem, returns
                // without a result and leaves the window open.
                if (obj.GetType() == typeof(FileItem))
                {
                    FileItem model = obj as FileItem;
                    if (model != null)
                    {
                        _getAppInfo.DisplayName = model.Name;
                        _getAppInfo.ApplicationType = model.Type;
                        _getAppInfo.AppPath = model.Path;
                        _getAppInfo.FullName = null;
                        _selectAppDlgResult = SelectAppDlgResult.OK;

                        Visibility = System.Windows.Visibility.Hidden;
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (this.StoreTabItem.IsSelected)
            {
                // A store selection records the AppUserModelId as AppPath and also sets FullName;
                // the desktop branch clears FullName, as SelectAppDialog leaves it for a desktop pick.
                PackageView package = StoreListView.SelectedItem as PackageView;
                // With no package selected, OK does nothing and the window stays open.
                if (package != null)
                {
                    _getAppInfo.DisplayName = package.DisplayName;
                    _getAppInfo.ApplicationType = AppType.UAP;
                    _getAppInfo.AppPath = package.AppUserModelId;
                    _getAppInfo.FullName = package.FullName;
                    _selectAppDlgResult = SelectAppDlgResult.OK;
                    Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    return;
                }
            }
        }

        private void StoreListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void AloneTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // FileItem enables OK and DirectoryItem disables it; any other item type leaves the
            // button as it was.
            if (e.NewValue.GetType() == typeof(FileItem))
            {
                FileItem model = e.NewValue as FileItem;
                if (model != null)
                {
                    this.OkBtn.IsEnabled = true;
                }
            }
            else if (e.NewValue.GetType() == typeof(DirectoryItem))
            {
                this.OkBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Re-evaluates OK when the active tab changes, because one button serves both tabs. For
        /// example, a FileItem picked on the desktop tab must not keep OK enabled for an empty
        /// store list. When this handler is attached to the tab control, a store list selection
        /// change can also bubble here, because Selector.SelectionChanged is a bubbling routed
        /// event.
        /// </summary>
        private void AppTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.AloneTabItem.IsSelected)
            {
                if (null != this.AloneTreeView.SelectedItem)
                {
                    if (this.AloneTreeView.SelectedItem.GetType() == typeof(FileItem))
                    {
                        FileItem model = this.AloneTreeView.SelectedItem as FileItem;
                        if (model != null)
                        {
                            this.OkBtn.IsEnabled = true;
                        }
                        else
                        {
                            this.OkBtn.IsEnabled = false;
                        }
                    }
                    else
                    {
                        this.OkBtn.IsEnabled = false;
                    }
                }
                else
                {
                    this.OkBtn.IsEnabled = false;
                }

                return;
            }

            if (this.StoreTabItem.IsSelected)
            {
                if (this.StoreListView.SelectedItem is PackageView)
                {
                    this.OkBtn.IsEnabled = true;
                }
                else
                {
                    this.OkBtn.IsEnabled = false;
                }
            }
        }


        private static string _darkResourcePath =
            "pack://application:,,,/CustomizeKeyAppSelDlg;component/Theme/Dark/SolidBrush.xaml";

        private static string _highContrastPath =
            "pack://application:,,,/CustomizeKeyAppSelDlg;component/Theme/HighContrast/SolidBrush.xaml";

        /// <summary>
        /// Fires for any SystemParameters static property, not only HighContrast; InitTheme simply
        /// recomputes the choice each time.
        /// </summary>
        private void SystemParameters_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InitTheme();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public string CancelButtonName
        {
            get { return Properties.Resources.close; }
        }

        private void MatchCultureInfo()
        {
            // Only the first preferred language is used, and an empty list leaves the culture
            // unchanged; for example "fr-FR" yields the specific French (France) culture.
            foreach (string item in GlobalizationPreferences.Languages)
            {
                Properties.Resources.Culture = CultureInfo.CreateSpecificCulture(item);
                break;
            }
        }

        private void InitStandAloneApps()
        {
            // The count guard keeps a single root item if this runs more than once.
            if (AloneApps.Count == 0)
            {
                AloneApps.Add(DesktopAppSelectorModel.Instance.DesktopDirectoryItem);
            }
        }

        public string StandaloneAppTabAccessName
        {
            get { return Properties.Resources.strstandaloneapp; }
        }

        public string StoreAppTabAccessName
        {
            get
            {
                return Properties.Resources.strstoreapp;
            }
        }

        private void InitStoreApps()
        {
            // When the model holds no packages yet, GetDirectoryItem is called on it before its
            // collection is taken.
            if (UAPAppSelectorModel.Instance.Packages.Count == 0)
            {
                UAPAppSelectorModel.Instance.GetDirectoryItem();
            }

            // StoreApps then shares the model's collection instance, so later changes to Packages
            // show in the list; once it has items, later calls leave it alone.
            if (StoreApps.Count == 0)
            {
                StoreApps = UAPAppSelectorModel.Instance.Packages;
            }
        }

        public string OpenAppAccessName
        {
            // These texts come from the store model singleton rather than from
            // Properties.Resources.
            get { return UAPAppSelectorModel.Instance.StrOK; }
        }

        public string CancelBtnAccessName
        {
            get { return UAPAppSelectorModel.Instance.StrCancel; }
        }

        private void InitTheme()
        {
            Uri uri;

            if (SystemParameters.HighContrast)
            {
                uri = new Uri(_highContrastPath, UriKind.RelativeOrAbsolute);
            }
            else
            {
                uri = new Uri(_darkResourcePath, UriKind.RelativeOrAbsolute);
            }

            // Only the first merged dictionary is retargeted; a window without merged dictionaries
            // keeps its resources unchanged.
            if (this.Resources.MergedDictionaries.Count > 0)
            {
                this.Resources.MergedDictionaries[0].Source = uri;
            }
        }

        #region Implement IDisposable

        public void Dispose()
        {
            // Removing the static handler releases the reference that SystemParameters holds to
            // this window.
            SystemParameters.StaticPropertyChanged -= SystemParameters_StaticPropertyChanged;
        }

        #endregion Implement IDisposable

        #region Implement ISelectApplication

        /// <summary>
        /// These read the GetAppInfo record, which keeps earlier values after a Cancel, so they
        /// describe the current pick only when SelectApplicationResult is OK.
        /// </summary>
        public string FullName
        {
            get { return _getAppInfo.FullName; }
        }

        public string AppPath
        {
            get { return _getAppInfo.AppPath; }
        }

        public string AppDisplayName
        {
            get
            {
                return _getAppInfo.DisplayName;
            }
        }

        public AppType SelectedAppType
        {
            get
            {
                return _getAppInfo.ApplicationType;
            }
        }

        public SelectAppDlgResult SelectApplicationResult
        {
            get
            {
                return _selectAppDlgResult;
            }
        }

        public GetAppInfo GetApplicationInfo
        {
            get { return _getAppInfo; }
        }

        #endregion Implement ISelectApplication
    }
}
