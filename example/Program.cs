using System;
using System.IO;
using System.Text.RegularExpressions;

namespace AppLibrary.Example
{
    /// <summary>
    /// Does a launcher's part: writes the three pages under HTML/ beside this program, then prints
    /// the home page that applies and the command line that launches this program.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var home = new AppHomeObject();
            home.Load(0);
            var tiles = home.HomeAppInfos.AppLibInfoList;
            var installedApps = tiles.FindAll(x => x.IsInstalledApp());
            var webLinks = tiles.FindAll(x => x.IsWebLink());
            var indexProvider = new IndexProvider();
            indexProvider.SaveNewTabFile(0, installedApps, webLinks);
            PrintPage(DataDirectoryLocator.GetNewTabUriFullName(), "<li id=");
            indexProvider.SaveLibFile(0, installedApps, webLinks);
            PrintPage(DataDirectoryLocator.GetAppLibUriFullName(), "<li id=");

            var store = new AppStoreObject();
            store.Load();
            var products = new AppLibInfos() { UpgradeCount = 1 };
            products.AppLibInfoList.Add(new AppLibInfo() { Name = "Peak Viewer", DisplayName = "Peak Viewer", NeedUpgrade = 0 });
            products.AppLibInfoList.Add(new AppLibInfo() { Name = "Report Designer", DisplayName = "Report Designer", NeedUpgrade = 1, IconPath = "img/appLib/reportDesigner.png" });
            store.Save(products);
            PrintPage(DataDirectoryLocator.GetAppStoreUriFullName(), "class=\"AppStoreRowParent\"");

            Uri homePage = ClassViewSwitchManager.IsClassicView() ? DataDirectoryLocator.CreateHomeClassicPageUri() : DataDirectoryLocator.CreateHomePageUri();
            Console.WriteLine("home page: {0}", homePage);

            var pathInfo = new PathInfo()
            {
                StoreApplicationPath = "{0}" + Path.DirectorySeparatorChar + Path.GetFileName(typeof(Program).Assembly.Location),
                RegInstallationPath = DataDirectoryLocator.GetExecutableFolderPath()
            };
            Console.WriteLine("command line: {0}", new PathProvider(pathInfo, "Example", "1.0").ValidatedApplicationPath);
        }

        /// <summary>
        /// Prints a written page's path and how many entries, found by their marker, went into it.
        /// </summary>
        private static void PrintPage(string fileName, string entryMarker)
        {
            int entries = Regex.Matches(File.ReadAllText(fileName), Regex.Escape(entryMarker)).Count;
            Console.WriteLine("{0}: {1} entries", fileName, entries);
        }
    }
}
