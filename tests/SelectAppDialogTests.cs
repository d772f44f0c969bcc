/*
 * Drives SelectAppDialog through its named controls against the stub data: cancelling, picking a
 * shortcut or a store app, OK following the selection, the store selection cleared on leaving its
 * tab, SetBkColor's composited bitmap, and a second dialog filling at once from loaded models.
 * Tests run one at a time, which keeps the shared singletons and one test's message pumping from
 * overlapping another's.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using CustomizeKeyAppSelDlg;
    using CustomizeKeyAppSelDlg.AppSelectInterface;

    public class SelectAppDialogTests
    {
        [Fact]
        public void CancelAnswersCancel()
        {
            using (var dialog = Dialogs.Open())
            {
                // Cancel both answers and hides the dialog; the answer is still read after hiding,
                // as ISelectApplication allows.
                Dialogs.Find<Button>(dialog, "CancelBtn").PerformClick();

                Assert.Equal(SelectAppDlgResult.Cancel, dialog.SelectApplicationResult);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void PickedShortcutAnswersOkWithItsTarget()
        {
            using (var dialog = Dialogs.Open())
            {
                TreeNode root = Dialogs.Tree(dialog).Nodes[0];
                // Notepad is a direct child of the Programs root node, and OK must already be
                // enabled before the click counts.
                Dialogs.Tree(dialog).SelectedNode = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Notepad");
                Assert.True(Dialogs.OK(dialog).Enabled);

                Dialogs.OK(dialog).PerformClick();

                Assert.Equal(SelectAppDlgResult.OK, dialog.SelectApplicationResult);
                Assert.Equal("Notepad", dialog.AppDisplayName);
                Assert.Equal(AppType.StandAlone, dialog.SelectedAppType);
                // AppPath is the target read from the stub .lnk file, not the shortcut's own path.
                Assert.Equal(@"C:\Windows\System32\notepad.exe", dialog.AppPath);
                Assert.Null(dialog.FullName);
            }
        }

        [Fact]
        public void FolderDisablesOk()
        {
            using (var dialog = Dialogs.Open())
            {
                // Nodes[0] is the Programs root; its first child is Accessories because folders
                // are listed before shortcuts.
                TreeNode accessories = Dialogs.Tree(dialog).Nodes[0].Nodes[0];
                Dialogs.Tree(dialog).SelectedNode = accessories.Nodes[0];
                Assert.True(Dialogs.OK(dialog).Enabled);

                // OK follows every selection change, so moving from a file back to a folder
                // disables it again.
                Dialogs.Tree(dialog).SelectedNode = accessories;

                Assert.False(Dialogs.OK(dialog).Enabled);
            }
        }

        [Fact]
        public void PickedStoreAppAnswersOkWithItsAppUserModelId()
        {
            using (var dialog = Dialogs.Open())
            {
                // Index 1 is the store tab; Open waited for the list, so an item can be picked at
                // once.
                Dialogs.Find<TabControl>(dialog, "MainTabControl").SelectedIndex = 1;
                Dialogs.List(dialog).Items.Cast<ListViewItem>().Single(i => i.Text == "Contoso Notes").Selected = true;
                Assert.True(Dialogs.OK(dialog).Enabled);

                Dialogs.OK(dialog).PerformClick();

                Assert.Equal(SelectAppDlgResult.OK, dialog.SelectApplicationResult);
                Assert.Equal("Contoso Notes", dialog.AppDisplayName);
                Assert.Equal(AppType.UAP, dialog.SelectedAppType);
                // The family name is the first and last underscore parts of the package folder's
                // name, then ! and the manifest's Application Id: Contoso.Notes + _7x9ea2tq4mjc0 +
                // !Notes.
                Assert.Equal("Contoso.Notes_7x9ea2tq4mjc0!Notes", dialog.AppPath);
                Assert.Equal("Contoso.Notes_1.2.0.0_x64__7x9ea2tq4mjc0", dialog.FullName);
            }
        }

        [Fact]
        public void LeavingTheStoreTabClearsItsSelection()
        {
            using (var dialog = Dialogs.Open())
            {
                var tabs = Dialogs.Find<TabControl>(dialog, "MainTabControl");
                ListView list = Dialogs.List(dialog);
                tabs.SelectedIndex = 1;
                list.Items[0].Selected = true;

                // Leaving and re-entering the store tab must drop its selection, and OK with it,
                // until an item is chosen again.
                tabs.SelectedIndex = 0;
                tabs.SelectedIndex = 1;

                Assert.Empty(list.SelectedItems);
                Assert.False(Dialogs.OK(dialog).Enabled);
                list.Items[0].Selected = true;
                Assert.True(Dialogs.OK(dialog).Enabled);
            }
        }

        [Fact]
        public void SetBkColorLaysTheImageOverTheColour()
        {
            string logo = Path.Combine(Dialogs.Stubs, "ProgramFiles", "WindowsApps",
                "Microsoft.WindowsStore_22210.1401.7.0_x64__8wekyb3d8bbwe", "Assets", "StoreLogo.png");
            using (var dialog = new SelectAppDialog(true))
            using (Bitmap image = dialog.SetBkColor(logo, Color.FromArgb(0, 175, 240)))
            {
                // Pixel (5,5) shows the fill colour and (50,55) the logo's white, so the logo lies
                // over the colour; ToArgb is compared because Color equality also weighs whether a
                // value is a named colour.
                Assert.Equal(new Size(100, 100), image.Size);
                Assert.Equal(Color.FromArgb(0, 175, 240).ToArgb(), image.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(50, 55).ToArgb());
            }
        }

        [Fact]
        public void LaterDialogFindsTheModelsLoadedAndFillsAtOnce()
        {
            using (Dialogs.Open())
            using (var later = new SelectAppDialog(true))
            {
                // The constructor alone fills both views when the shared models already report
                // IsLoaded, with no Show and no pumping: one root node and two store apps.
                Assert.Single(Dialogs.Tree(later).Nodes);
                Assert.Equal(2, Dialogs.List(later).Items.Count);
            }
        }
    }
}
