namespace CustomizeKeyAppSelDlg.Model
{
    /// <summary>
    /// One app of an installed store package.
    /// </summary>
    public class UAPModelInfo
    {
        public string DisplayName { get; set; }

        public string AppUserModelId { get; set; }

        public string FullName { get; set; }

        /// <summary>
        /// Key of the app's logo in UAPAppSelectorModel.ImageList.
        /// </summary>
        public string ImageKey { get; set; }
    }
}
