/*
 * Tests the destination page's terminal list and path check, using a SetupConfig that holds the
 * two-file version manifest and the given MetaTrader entries. The selection commands toggle
 * HaveToInstall for each terminal, and the page's size text and CanMoveToNextPage follow those
 * flags. With no terminals, moving on depends on an MQL4 folder existing at the typed path.
 */
using System.Collections.ObjectModel;
using System.IO;
using DataModel;
using Setup.Resources;
using Setup.ViewModels;
using Xunit;

namespace Setup.Tests
{
    public class SelectDestinationPageViewModelTests
    {
        private static SelectDestinationPageViewModel Page(params MetaTrader[] metaTraders)
        {
            var config = new SetupConfig
            {
                versionFile = new VersionFile(VersionFileTests.ServerBytes(VersionFileTests.TwoFiles)),
                metaTraderslist = new ObservableCollection<MetaTrader>(metaTraders)
            };
            return new SelectDestinationPageViewModel(config);
        }

        [Fact]
        public void CommandsChooseTheTerminalsThatNextAndTheSpaceNeededFollow()
        {
            var first = new MetaTrader { HaveToInstall = true };
            var second = new MetaTrader { HaveToInstall = false };
            var page = Page(first, second);

            // With no terminal selected, switching is unavailable.
            Assert.False(page.SwitchInstallCommand.CanExecute(null));
            page.selectedMetaTrader = second;
            page.SwitchInstallCommand.Execute(null);
            Assert.True(second.HaveToInstall);
            Assert.False(page.SelectAllCommand.CanExecute(null));
            // After the switch both terminals are marked, so SelectAll is disabled and the size
            // text is the resource with 6 formatted as N0.
            Assert.Equal(string.Format(SetupRes.SelectDestinationPageView_Text1, 6.ToString("N0")), page.DistributivSizeText);

            page.UnselectAllCommand.Execute(null);
            Assert.False(first.HaveToInstall || second.HaveToInstall);
            Assert.False(page.UnselectAllCommand.CanExecute(null));
            // With no terminal marked, Next is refused.
            Assert.False(page.CanMoveToNextPage());

            page.SelectAllCommand.Execute(null);
            Assert.True(first.HaveToInstall && second.HaveToInstall);
            Assert.True(page.CanMoveToNextPage());
        }

        [Fact]
        public void WithNoTerminalFoundNextNeedsAnMql4FolderAtThePath()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var page = Page();
                // Page() with no arguments gives an empty terminal list, so the path field alone
                // decides.
                page.metatraderPath = folder;
                Assert.False(page.CanMoveToNextPage());

                Directory.CreateDirectory(Path.Combine(folder, "MQL4"));
                Assert.True(page.CanMoveToNextPage());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
