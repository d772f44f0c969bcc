namespace CustomizeKeyAppSelDlg.Model
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using CustomizeKeyAppSelDlg.View;
    using Windows.ApplicationModel;
    using Windows.Management.Deployment;

    /// <summary>
    /// The installed store apps of the current user, shared by every dialog.
    /// </summary>
    public class UAPAppSelectorModel
    {
        private const string StorePackageName = "Microsoft.WindowsStore";
        private static readonly UAPAppSelectorModel _instance = new UAPAppSelectorModel();
        private volatile bool _isLoaded;

        private UAPAppSelectorModel()
        {
            UAPModelList = new List<UAPModelInfo>();
            ImageList = new ImageList();
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            Packages = new ObservableCollection<PackageView>();
            StoreApplicationIcon = string.Empty;
        }

        public static UAPAppSelectorModel Instance
        {
            get { return _instance; }
        }

        public List<UAPModelInfo> UAPModelList { get; private set; }

        /// <summary>
        /// The apps' logos under their ImageKey.
        /// </summary>
        public ImageList ImageList { get; private set; }

        /// <summary>
        /// The logo file of the Store's own package; empty where the Store is not installed.
        /// </summary>
        public string StoreApplicationIcon { get; private set; }

        public string StrOK
        {
            get { return Properties.Resources.OK; }
        }

        public string StrCancel
        {
            get { return Properties.Resources.cancle; }
        }

        /// <summary>
        /// The apps for SmartKeyWindow's list, filled by GetDirectoryItem on the UI thread.
        /// </summary>
        public ObservableCollection<PackageView> Packages { get; private set; }

        public bool IsLoaded()
        {
            return _isLoaded;
        }

        /// <summary>
        /// Reads the packages of the current user, framework packages left out; runs on a worker
        /// thread, so it fills only UAPModelList and ImageList.
        /// </summary>
        public void LoadApps()
        {
            lock (this)
            {
                if (_isLoaded)
                {
                    return;
                }

                foreach (Package package in new PackageManager().FindPackagesForUser(string.Empty))
                {
                    if (package.IsFramework)
                    {
                        continue;
                    }

                    string logo = package.Logo.LocalPath;
                    bool hasLogo = File.Exists(logo);
                    if (package.Id.Name == StorePackageName && hasLogo)
                    {
                        StoreApplicationIcon = logo;
                    }

                    foreach (var entry in package.GetAppListEntries())
                    {
                        string key = entry.AppUserModelId;
                        ImageList.Images.Add(key, hasLogo ? Image.FromFile(logo) : new Bitmap(ImageList.ImageSize.Width, ImageList.ImageSize.Height));
                        UAPModelList.Add(new UAPModelInfo
                        {
                            DisplayName = entry.DisplayInfo.DisplayName,
                            AppUserModelId = entry.AppUserModelId,
                            FullName = package.Id.FullName,
                            ImageKey = key,
                        });
                    }
                }

                _isLoaded = true;
            }
        }

        /// <summary>
        /// Fills Packages from the loaded apps; called on the UI thread.
        /// </summary>
        public void GetDirectoryItem()
        {
            foreach (UAPModelInfo app in UAPModelList)
            {
                Packages.Add(new PackageView
                {
                    DisplayName = app.DisplayName,
                    AppUserModelId = app.AppUserModelId,
                    FullName = app.FullName,
                });
            }
        }
    }
}
