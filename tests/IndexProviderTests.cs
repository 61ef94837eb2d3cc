/*
 * Writes the new-tab page and the library page from the same two lists, installed apps and web
 * links. It checks what both pages share through AssertItems. Only the new-tab page gets a remove
 * link per item and a restore section ahead of the items.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace AppLibrary.Tests
{
    public class IndexProviderTests
    {
        /// <summary>
        /// The first app's expanders cover three cases: Id and name, only an Id, and only a name.
        /// The expected pages keep only the first of these.
        /// </summary>
        private static readonly List<AppLibInfo> Apps = new List<AppLibInfo>()
        {
            new AppLibInfo()
            {
                Tag = "101",
                DisplayName = "One",
                ReleaseMain = "1.0",
                AppExpanderItemList = new List<AppExpanderItem>()
                {
                    new AppExpanderItem() { Id = "201", DisplayName = "Last file" },
                    new AppExpanderItem() { Id = "202" },
                    new AppExpanderItem() { DisplayName = "No id" }
                }
            },
            new AppLibInfo() { Tag = "102", DisplayName = "Two", ReleaseMain = "2.0" }
        };

        /// <summary>
        /// The WebLink alias marks this entry as a web link. Its ApplicationPath is expected as the
        /// item's link, opened in a new window.
        /// </summary>
        private static readonly List<AppLibInfo> WebLinks = new List<AppLibInfo>()
        {
            new AppLibInfo()
            {
                Tag = "103",
                DisplayName = "Web",
                Alias = "WebLink",
                ApplicationPath = "https://example.com/web",
                AppExpanderItemList = new List<AppExpanderItem>() { new AppExpanderItem() { Id = "301", DisplayName = "Docs" } }
            }
        };

        [Fact]
        public void SaveNewTabFileWritesEveryItemWithHideLinksAfterTheRestoreSection()
        {
            using (new HtmlFolder())
            {
                new IndexProvider().SaveNewTabFile(0, Apps, WebLinks);

                string page = File.ReadAllText(DataDirectoryLocator.GetNewTabUriFullName());
                AssertItems(page);
                Assert.Contains("id=\"RemoveApp_101\"", page);
                Assert.Contains("id=\"RemoveApp_102\"", page);
                Assert.Contains("id=\"RemoveApp_103\"", page);
                // The restore list is written empty and hidden, and it comes before the first
                // item.
                Assert.Contains("<ul id=\"restore-popup\" style=\"Display: none\">\n<!-- End of list restore -->\n\t</ul>", page);
                Assert.True(page.IndexOf("restore-popup") < page.IndexOf("<li id=\"101\""));
            }
        }

        [Fact]
        public void SaveLibFileWritesEveryItemWithoutHideLinksOrRestoreSection()
        {
            using (new HtmlFolder())
            {
                new IndexProvider().SaveLibFile(0, Apps, WebLinks);

                string page = File.ReadAllText(DataDirectoryLocator.GetAppLibUriFullName());
                AssertItems(page);
                Assert.DoesNotContain("RemoveApp_", page);
                Assert.DoesNotContain("restore-popup", page);
            }
        }

        /// <summary>
        /// The items and expander blocks that both pages share.
        /// </summary>
        private static void AssertItems(string page)
        {
            // The name attribute is DisplayName, a space, then ReleaseMain. The web link has no
            // ReleaseMain, so its name ends in a space.
            Assert.Contains("<li id=\"101\" class=\"show\" name=\"One 1.0\">", page);
            Assert.Contains("<li id=\"102\" class=\"show\" name=\"Two 2.0\">", page);
            Assert.Contains("<li id=\"103\" class=\"show\" name=\"Web \">", page);
            Assert.Contains("<a href=\"https://example.com/web\" target=\"_blank\">", page);
            // Expander blocks are numbered from 32124 in the order they are written, one for each
            // item that has expanders. The first app gets 32124, ahead of its expander, and the
            // web link gets 32125, after its item. The second app has none, so 32126 never
            // appears.
            Assert.True(page.IndexOf("id=\"extra32124\"") < page.IndexOf("id=\"201\""));
            Assert.True(page.IndexOf("<li id=\"103\"") < page.IndexOf("id=\"extra32125\""));
            Assert.DoesNotContain("extra32126", page);
            Assert.DoesNotContain("id=\"202\"", page);
            Assert.DoesNotContain("No id", page);
        }
    }
}
