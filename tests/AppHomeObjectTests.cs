/*
 * Loads the home object with argument 0 and expects its seven tiles in a fixed order, with the
 * fourth tile holding three expander items in order.
 */
using System.Linq;
using Xunit;

namespace AppLibrary.Tests
{
    public class AppHomeObjectTests
    {
        [Fact]
        public void LoadGivesTheSevenTilesInDisplayOrder()
        {
            var home = new AppHomeObject();
            home.Load(0);

            var tiles = home.HomeAppInfos.AppLibInfoList;
            Assert.Equal(new[] { "7331", "32839", "7332", "32915", "32874", "32875", "32876" }, tiles.Select(x => x.Tag));
            Assert.Equal(new[] { "59485", "59486", "59487" }, tiles[3].AppExpanderItemList.Select(x => x.Id));
        }
    }
}
