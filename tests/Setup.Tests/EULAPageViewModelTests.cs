/*
 * Checks that the license page allows moving on only once IsLicenseAccepted is set, starting from
 * a fresh SetupConfig.
 */
using DataModel;
using Setup.ViewModels;
using Xunit;

namespace Setup.Tests
{
    public class EULAPageViewModelTests
    {
        [Fact]
        public void NextNeedsTheLicenseAccepted()
        {
            var page = new EULAPageViewModel(new SetupConfig());
            Assert.False(page.CanMoveToNextPage());

            page.IsLicenseAccepted = true;
            Assert.True(page.CanMoveToNextPage());
        }
    }
}
