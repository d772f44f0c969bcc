namespace CustomizeKeyAppSelDlg.Model
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using CustomizeKeyAppSelDlg.AppSelectInterface;

    /// <summary>
    /// The desktop programs of Windows' Start menu, shared by every dialog.
    /// </summary>
    public class DesktopAppSelectorModel
    {
        private static readonly DesktopAppSelectorModel _instance = new DesktopAppSelectorModel();
        private volatile bool _isLoaded;

        private DesktopAppSelectorModel()
        {
            ImageList = new ImageList();
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            ImageList.Images.Add("Folder", SystemIcons.WinLogo);
            DesktopDirectoryItem = new DirectoryItem();
        }

        public static DesktopAppSelectorModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The root of the tree: the common and the user's Start menu programs together.
        /// </summary>
        public DirectoryItem DesktopDirectoryItem { get; private set; }

        /// <summary>
        /// Images under "Folder" and each shortcut's ImageKey.
        /// </summary>
        public ImageList ImageList { get; private set; }

        public Image Win10StandaloneApplicationImage
        {
            get { return SystemIcons.Application.ToBitmap(); }
        }

        public Image Win10SystemToolsImage
        {
            get { return SystemIcons.Shield.ToBitmap(); }
        }

        public bool IsLoaded()
        {
            return _isLoaded;
        }

        /// <summary>
        /// Reads the Start menu; runs on a worker thread, and a dialog that starts while another
        /// loads waits for it.
        /// </summary>
        public void LoadApps()
        {
            lock (this)
            {
                if (_isLoaded)
                {
                    return;
                }

                var root = new DirectoryItem();
                root.Name = "Programs";
                foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
                {
                    string programs = Path.Combine(Environment.GetFolderPath(folder), "Microsoft", "Windows", "Start Menu", "Programs");
                    if (Directory.Exists(programs))
                    {
                        AddFolder(programs, root);
                    }
                }

                DesktopDirectoryItem = root;
                _isLoaded = true;
            }
        }

        /// <summary>
        /// Adds the subfolders and shortcuts of path to parent; a subfolder of the same name as one
        /// already there is merged into it.
        /// </summary>
        private void AddFolder(string path, DirectoryItem parent)
        {
            foreach (string dir in Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string name = Path.GetFileName(dir);
                var item = parent.Items.OfType<DirectoryItem>().FirstOrDefault(d => d.Name == name);
                if (item == null)
                {
                    item = new DirectoryItem { Name = name, Path = dir };
                    parent.Items.Add(item);
                }

                AddFolder(dir, item);
            }

            foreach (string link in Directory.GetFiles(path, "*.lnk").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                string target = ReadShortcutTarget(link);
                if (string.IsNullOrEmpty(target))
                {
                    continue;
                }

                if (!ImageList.Images.ContainsKey(target))
                {
                    ImageList.Images.Add(target, File.Exists(target) ? Icon.ExtractAssociatedIcon(target) : SystemIcons.Application);
                }

                parent.Items.Add(new FileItem
                {
                    Name = Path.GetFileNameWithoutExtension(link),
                    Path = target,
                    Type = AppType.StandAlone,
                    ImageKey = target,
                });
            }
        }

        /// <summary>
        /// The target of a shell link (.lnk) file: its LinkInfo's local base path followed by the
        /// common path suffix; null where the file holds no such path.
        /// </summary>
        private static string ReadShortcutTarget(string link)
        {
            const int HasLinkTargetIDList = 0x1;
            const int HasLinkInfo = 0x2;
            const int VolumeIDAndLocalBasePath = 0x1;
            const int HeaderSize = 0x4C;

            try
            {
                byte[] data = File.ReadAllBytes(link);
                if (data.Length < HeaderSize || BitConverter.ToInt32(data, 0) != HeaderSize)
                {
                    return null;
                }

                int flags = BitConverter.ToInt32(data, 0x14);
                int offset = HeaderSize;
                if ((flags & HasLinkTargetIDList) != 0)
                {
                    offset += 2 + BitConverter.ToUInt16(data, offset);
                }

                if ((flags & HasLinkInfo) == 0 || (BitConverter.ToInt32(data, offset + 8) & VolumeIDAndLocalBasePath) == 0)
                {
                    return null;
                }

                string basePath = ReadAnsiString(data, offset + BitConverter.ToInt32(data, offset + 16));
                string suffix = ReadAnsiString(data, offset + BitConverter.ToInt32(data, offset + 24));
                return basePath + suffix;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static string ReadAnsiString(byte[] data, int start)
        {
            int end = Array.IndexOf(data, (byte)0, start);
            if (end < 0)
            {
                throw new ArgumentException("The string has no terminating null.");
            }

            return Encoding.Default.GetString(data, start, end - start);
        }
    }
}
