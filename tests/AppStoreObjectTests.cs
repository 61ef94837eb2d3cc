/*
 * Runs the store object against catalogues written into the HTML/Data folder beside the test host.
 * The first test loads with no catalogue and then with a written one. The second test loads and
 * then saves, which writes the store page. Each test wraps its files in an HtmlFolder so the
 * catalogue and pages it writes are removed at the end.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace AppLibrary.Tests
{
    public class AppStoreObjectTests
    {
        [Fact]
        public void LoadNumbersTheCatalogueInFileOrderAndFiltersBothLists()
        {
            using (var folder = new HtmlFolder())
            {
                // No catalogue has been written yet, so Load is expected to give two empty lists
                // rather than fail.
                var empty = new AppStoreObject();
                empty.Load();
                Assert.Empty(empty.AppStoreInfos.AppLibMenuList);
                Assert.Empty(empty.AppStoreInfos.AppStoreInfoList);

                // The five entries vary Type, DisplayName, Description and IconPath so each list's
                // filter and order show: B is type 2, C has no Description, D has no DisplayName
                // and E has no IconPath.
                folder.WriteCatalogue(
                    "<Name>A</Name><Type>1</Type><DisplayName>Beta</DisplayName><Description>Delta</Description><IconPath>img/a.png</IconPath>",
                    "<Name>B</Name><Type>2</Type><DisplayName>Alpha</DisplayName><Description>Alpha</Description><IconPath>img/b.png</IconPath>",
                    "<Name>C</Name><Type>1</Type><DisplayName>Alpha</DisplayName><IconPath>img/c.png</IconPath>",
                    "<Name>D</Name><Type>1</Type><Description>Charlie</Description><IconPath>img/d.png</IconPath>",
                    "<Name>E</Name><Type>1</Type><DisplayName>Gamma</DisplayName><Description>Bravo</Description>");
                var store = new AppStoreObject();
                store.Load();

                // As the data reads, the menu keeps type 1 entries with a DisplayName, sorted by
                // it (C Alpha, A Beta, E Gamma). The store list keeps type 1 entries with both a
                // Description and an IconPath, sorted by Description (D Charlie, A Delta).
                Assert.Equal(new[] { "C", "A", "E" }, store.AppStoreInfos.AppLibMenuList.Select(x => x.Name));
                Assert.Equal(new[] { "D", "A" }, store.AppStoreInfos.AppStoreInfoList.Select(x => x.Name));
                // Tags follow file position, not sorted position: 34000 plus position for the menu
                // and 35000 plus position for the store list, so C, third in the file, gets 34003
                // and D, fourth, gets 35004.
                Assert.Equal(new[] { "34003", "34001", "34005" }, store.AppStoreInfos.AppLibMenuList.Select(x => x.Tag));
                Assert.Equal(new[] { "35004", "35001" }, store.AppStoreInfos.AppStoreInfoList.Select(x => x.StoreTag));
            }
        }

        [Fact]
        public void SaveWritesTheStorePageWithoutInstalledProductsAndUpgradesFirst()
        {
            using (var folder = new HtmlFolder())
            {
                // Descriptions are chosen so plain alphabetical order would put the installed
                // product first and the upgradable one last.
                folder.WriteCatalogue(
                    "<Name>Installed App</Name><Type>1</Type><DisplayName>Installed</DisplayName><Description>A installed</Description><IconPath>img/appStore/1.png</IconPath><MoreInformation>https://example.com/1</MoreInformation><TryItNow>https://example.com/try1</TryItNow>",
                    "<Name>Upgrade App</Name><Type>1</Type><DisplayName>Upgradable</DisplayName><Description>Z upgrade</Description><IconPath>img/appStore/2.png</IconPath><MoreInformation>https://example.com/2</MoreInformation><TryItNow>https://example.com/try2</TryItNow>",
                    "<Name>Other App</Name><Type>1</Type><DisplayName>Other</DisplayName><Description>M other</Description><IconPath>img/appStore/3.png</IconPath>");
                var store = new AppStoreObject();
                store.Load();
                // The first installed product is matched by Name and the second by DisplayName.
                // The second's NeedUpgrade of 1 and its own IconPath are expected on the page.
                var installed = new AppLibInfos();
                installed.AppLibInfoList.Add(new AppLibInfo() { Name = "Installed App", NeedUpgrade = 0 });
                installed.AppLibInfoList.Add(new AppLibInfo() { DisplayName = "Upgradable", NeedUpgrade = 1, IconPath = "img/installed/2.png" });

                store.Save(installed);

                string page = File.ReadAllText(DataDirectoryLocator.GetAppStoreUriFullName());
                Assert.DoesNotContain("A installed", page);
                // The upgradable product comes before the other one although its Description, Z
                // upgrade, sorts after M other.
                Assert.True(page.IndexOf("Z upgrade") < page.IndexOf("M other"));
                Assert.Contains("src=\"img/installed/2.png\"", page);
                // Only the product with a MoreInformation link gets a more_ id. A TryItNow link
                // gives an xButton anchor, and a product without one gets an xNoButton with an
                // empty href.
                Assert.Contains("id=\"more_35002\"", page);
                Assert.DoesNotContain("more_35003", page);
                Assert.Contains("<a class=\"xButton\" href=\"https://example.com/try2\" id=\"try_35002\"", page);
                Assert.Contains("<a class=\"xNoButton\" href=\"\" id=\"try_35003\"", page);
            }
        }
    }
}
