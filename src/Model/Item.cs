namespace CustomizeKeyAppSelDlg.Model
{
    using System.Collections.Generic;
    using CustomizeKeyAppSelDlg.AppSelectInterface;

    public enum ItemType
    {
        File,
        Directory
    }

    /// <summary>
    /// A node of the Start menu tree.
    /// </summary>
    public class Item
    {
        public string Name { get; set; }

        /// <summary>
        /// The shortcut's target for a file; the folder itself for a directory.
        /// </summary>
        public string Path { get; set; }

        public AppType Type { get; set; }

        public ItemType ItemType { get; set; }

        /// <summary>
        /// Key of the item's image in DesktopAppSelectorModel.ImageList.
        /// </summary>
        public string ImageKey { get; set; }
    }

    public class DirectoryItem : Item
    {
        public DirectoryItem()
        {
            this.ItemType = ItemType.Directory;
            this.ImageKey = "Folder";
            this.Items = new List<Item>();
        }

        public List<Item> Items { get; set; }
    }

    public class FileItem : Item
    {
        public FileItem()
        {
            this.ItemType = ItemType.File;
        }
    }
}
