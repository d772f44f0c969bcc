namespace CustomizeKeyAppSelDlg.AppSelectInterface
{
    /// <summary>
    /// What a dialog answers its caller once it has been closed or hidden.
    /// </summary>
    public interface ISelectApplication
    {
        /// <summary>
        /// Package full name for a store app; empty for a desktop program.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// AUMID for uwp app. Main Exe Path for standalone app
        /// </summary>
        string AppPath { get; }

        string AppDisplayName { get; }

        AppType SelectedAppType { get; }

        SelectAppDlgResult SelectApplicationResult { get; }

        GetAppInfo GetApplicationInfo { get; }
    }

    /// <summary>
    /// Cancel comes first, so a result that nobody set reads Cancel.
    /// </summary>
    public enum SelectAppDlgResult
    {
        Cancel,
        OK
    }

    public enum AppType
    {
        StandAlone,
        UAP
    }

    /// <summary>
    /// The picked application.
    /// </summary>
    public class GetAppInfo
    {
        public string DisplayName { get; set; }

        public AppType ApplicationType { get; set; }

        public string AppPath { get; set; }

        public string FullName { get; set; }
    }
}
