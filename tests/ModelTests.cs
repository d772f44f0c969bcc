/*
 * Checks the two shared models directly against the stub folders: the desktop tree's order and its
 * dropped shortcuts, and the store list without framework packages. Reading Dialogs.Stubs first
 * runs its static constructor, which redirects those folders.
 */
namespace Tests
{
    using System.Linq;
    using CustomizeKeyAppSelDlg.Model;
    using Xunit;

    public class ModelTests
    {
        public ModelTests()
        {
            // Dialogs points the models at stubs/ on first use.
            Assert.NotNull(Dialogs.Stubs);
        }

        [Fact]
        public void DesktopModelBuildsFoldersAndLeavesOutUnreadableShortcuts()
        {
            DesktopAppSelectorModel.Instance.LoadApps();

            DirectoryItem root = DesktopAppSelectorModel.Instance.DesktopDirectoryItem;
            // Folders precede shortcuts at each level, so Accessories comes before Notepad; a
            // shortcut with no readable local path is left out, not listed empty.
            Assert.Equal(new[] { "Accessories", "Notepad" }, root.Items.Select(i => i.Name));
            var accessories = Assert.IsType<DirectoryItem>(root.Items[0]);
            Assert.Equal(new[] { "Calculator", "Paint" }, accessories.Items.Select(i => i.Name));
            var paint = Assert.IsType<FileItem>(accessories.Items[1]);
            Assert.Equal(@"C:\Windows\System32\mspaint.exe", paint.Path);
            Assert.True(DesktopAppSelectorModel.Instance.ImageList.Images.ContainsKey(paint.ImageKey));
        }

        [Fact]
        public void StoreModelLeavesOutFrameworkPackages()
        {
            UAPAppSelectorModel.Instance.LoadApps();

            // Order is the package folders sorted ordinally, then each manifest's application
            // order; LoadApps runs once per process, so these hold whichever test loads first.
            Assert.Equal(new[] { "Contoso Notes", "Microsoft Store" }, UAPAppSelectorModel.Instance.UAPModelList.Select(a => a.DisplayName));
            Assert.EndsWith("StoreLogo.png", UAPAppSelectorModel.Instance.StoreApplicationIcon);
        }
    }
}
