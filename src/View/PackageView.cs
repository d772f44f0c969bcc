namespace CustomizeKeyAppSelDlg.View
{
    /// <summary>
    /// A store app as SmartKeyWindow's list shows it.
    /// </summary>
    public class PackageView
    {
        public string DisplayName { get; set; }

        public string AppUserModelId { get; set; }

        public string FullName { get; set; }
    }
}
