/*
 * The classic-view setting is kept under the current user's registry. It is expected to read false
 * when the key is missing and to flip on each change. The vendor key is deleted before and after,
 * so the test starts from no setting and leaves none behind.
 */
using Microsoft.Win32;
using Xunit;

namespace AppLibrary.Tests
{
    public class ClassViewSwitchManagerTests
    {
        private const string VendorKey = @"Software\Daltelix";

        [Fact]
        public void EachSwitchFlipsTheViewStartingFromNoKey()
        {
            Registry.CurrentUser.DeleteSubKeyTree(VendorKey, false);
            try
            {
                Assert.False(ClassViewSwitchManager.IsClassicView());
                ClassViewSwitchManager.ChangeClassicViewSetting();
                Assert.True(ClassViewSwitchManager.IsClassicView());
                ClassViewSwitchManager.ChangeClassicViewSetting();
                Assert.False(ClassViewSwitchManager.IsClassicView());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(VendorKey, false);
            }
        }
    }
}
