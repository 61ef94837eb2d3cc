/*
 * Checks the small rules on product data: name trimming, version strings, kinds and icons, and the
 * paths the locator builds under the HTML folder beside the executable.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AppLibrary.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ToPureProductNameCutsOnlyKnownNames()
        {
            // Only names the rule knows lose their version suffix, and an unknown name comes back
            // whole.
            Assert.Equal("Compound Discoverer", "Compound Discoverer 2.0".ToPureProductName());
            Assert.Equal("Proteome Discoverer", "Proteome Discoverer 1.4".ToPureProductName());
            Assert.Equal("Other Product 2.0", "Other Product 2.0".ToPureProductName());
        }

        [Fact]
        public void VersionIdentifiersPickTheirForms()
        {
            var lib = new AppLibInfo() { VersionMain = "3", VersionMinor = "1", BuildNumber = "7", VersionMaintenance = "2", VersionBuild = "9", ReleaseMain = "3.1" };
            Assert.Equal("3.1.7.2", lib.VersionIdentifier);
            lib.VersionMain = null;
            Assert.Equal("3.1.9", lib.VersionIdentifier);
            lib.VersionAlias = "SP1";
            Assert.Equal("SP1.9", lib.VersionIdentifier);
            lib.VersionBuild = null;
            Assert.Equal(string.Empty, lib.VersionIdentifier);

            var store = new AppStoreInfo() { VersionLevel = "3.0", VersionBuild = "17", BuildVersion = "2.9" };
            // A store entry joins VersionLevel and VersionBuild. ProductVersion prefers
            // VersionLevel and falls back to BuildVersion, on both store and library entries.
            Assert.Equal("3.0.17", store.VersionIdentifier);
            Assert.Equal("3.0", store.ProductVersion);
            store.VersionLevel = null;
            Assert.Equal("2.9", store.ProductVersion);
            Assert.Equal("2.9", new AppLibInfo() { BuildVersion = "2.9" }.ProductVersion);
            Assert.Equal("4.0", new AppLibInfo() { VersionLevel = "4.0", BuildVersion = "2.9" }.ProductVersion);

            var release = new ReleaseInfo() { Name = "Name", ReleaseMain = "2.0", VersionIdentifier = "1" };
            // The full identifier is name, release, a dash, then the identifier, and a set Alias
            // takes the place of Name.
            Assert.Equal("Name 2.0 - 1", release.FullProductIdentifier);
            release.Alias = "Alias";
            Assert.Equal("Alias 2.0 - 1", release.FullProductIdentifier);
        }

        [Fact]
        public void KindsAndIconsFollowAliasTypeAndIconPath()
        {
            // The upgrade icon inserts Up before the file extension.
            Assert.Equal("img/aUp.png", new AppStoreInfo() { IconPath = "img/a.png" }.UpgradeIconPath);

            var infos = new AppLibInfos();
            infos.AppLibInfoList.Add(new AppLibInfo() { Tag = "1", Type = "1" });
            infos.AppLibInfoList.Add(new AppLibInfo() { Tag = "2", Type = "2" });
            infos.AppLibInfoList.Add(new AppLibInfo() { Tag = "3", Type = "1" });
            // FindAllByType keeps the matching entries in list order.
            Assert.Equal(new[] { "1", "3" }, infos.FindAllByType("1").ConvertAll(x => x.Tag));

            var webLink = new AppLibInfo() { Alias = "WebLink" };
            var legacy = new AppLibInfo() { Alias = "Legacy" };
            // The alias WebLink marks a web link. Legacy, the other alias tried here, counts as
            // both installed and legacy.
            Assert.True(webLink.IsWebLink());
            Assert.False(webLink.IsInstalledApp());
            Assert.True(legacy.IsInstalledApp());
            Assert.True(legacy.IsLegacy());
        }

        [Fact]
        public void DataDirectoryLocatorPutsEveryPathUnderTheHtmlFolder()
        {
            string html = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "HTML");
            // Image names are relative: store images under img/appStore and library images under
            // HTML/img/appLib. Page and data names are full paths under the HTML folder.
            Assert.Equal(Path.Combine("img", "appStore", "7.png"), DataDirectoryLocator.GetAppStoreImageRelativeName("7"));
            Assert.Equal(Path.Combine("HTML", "img", "appLib", "7.png"), DataDirectoryLocator.GetAppLibImageHtmlRelativeName("7"));
            Assert.Equal(Path.Combine(html, "indexAppStore.html"), DataDirectoryLocator.GetAppStoreUriFullName());
            Assert.Equal(Path.Combine(html, "indexAppLib.html"), DataDirectoryLocator.GetAppLibUriFullName());
            Assert.Equal(Path.Combine(html, "NewTab.html"), DataDirectoryLocator.GetNewTabUriFullName());
            Assert.Equal(Path.Combine(html, "Data", "appStore.xml"), DataDirectoryLocator.GetAppStoreDataFullName());
            Assert.Equal(Path.Combine(html, "indexHome.html"), DataDirectoryLocator.CreateHomePageUri().LocalPath);
            Assert.Equal(Path.Combine(html, "indexHomeClassic.html"), DataDirectoryLocator.CreateHomeClassicPageUri().LocalPath);
        }
    }
}
