/*
 * Climbs once, in the static constructor, from the test binary's folder to the one holding
 * stubs/AppData, and points XDG_CONFIG_HOME (ApplicationData under Mono) and ProgramFiles there,
 * so both models read the stub Start menu and packages. Open then shows a dialog and waits for
 * both views to fill, and the other helpers find its controls by name.
 */
namespace Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using CustomizeKeyAppSelDlg;

    /// <summary>
    /// Points the Start menu and the package folder at stubs/, and opens dialogs as a caller does.
    /// </summary>
    public static class Dialogs
    {
        static Dialogs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Goes up one folder per pass; where no ancestor holds stubs/AppData the climb reaches
            // the root and a path call throws, failing the type initializer instead of looping.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "AppData")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }

            Stubs = Path.Combine(dir, "stubs");
            // These must be set before either model's LoadApps runs, because the folders are read
            // there and the result is kept for the process.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Stubs, "AppData"));
            Environment.SetEnvironmentVariable("ProgramFiles", Path.Combine(Stubs, "ProgramFiles"));
        }

        public static string Stubs { get; private set; }

        /// <summary>
        /// Shows a new dialog and pumps messages until both tabs are filled.
        /// </summary>
        public static SelectAppDialog Open()
        {
            var dialog = new SelectAppDialog(true);
            dialog.Show();
            // Waits at most 30 seconds; on timeout the dialog comes back half-filled and the
            // test's own checks fail.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while ((Tree(dialog).Nodes.Count == 0 || List(dialog).Items.Count == 0) && DateTime.Now < deadline)
            {
                // Pumps this thread's queued messages so work posted to the UI thread can run; the
                // sleep keeps the poll from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }

            return dialog;
        }

        public static T Find<T>(Form dialog, string name) where T : Control
        {
            // Searches all descendants; an unknown name throws at [0], and a control of another
            // type fails the cast.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        public static TreeView Tree(Form dialog)
        {
            return Find<TreeView>(dialog, "treeViewStandAloneApp");
        }

        public static ListView List(Form dialog)
        {
            return Find<ListView>(dialog, "listViewStoreApp");
        }

        public static Button OK(Form dialog)
        {
            return Find<Button>(dialog, "OKButton");
        }
    }
}
