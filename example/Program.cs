namespace Example
{
    using System;
    using CustomizeKeyAppSelDlg;
    using CustomizeKeyAppSelDlg.AppSelectInterface;

    /// <summary>
    /// Does what a calling program does: opens SelectAppDialog and reads the pick.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // true: the caller knows the system is Windows 10 or later, so GetVersionEx is skipped.
            using (var dialog = new SelectAppDialog(true))
            {
                dialog.ShowDialog();
                Console.WriteLine(dialog.SelectApplicationResult);
                if (dialog.SelectApplicationResult == SelectAppDlgResult.OK)
                {
                    Console.WriteLine(dialog.AppDisplayName);
                    Console.WriteLine(dialog.SelectedAppType);
                    Console.WriteLine(dialog.AppPath);
                    Console.WriteLine(dialog.FullName);
                }
            }
        }
    }
}
