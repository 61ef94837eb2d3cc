/*
 * Checks how a product's command line is picked from its registry path, store path and
 * installation folder. It uses real empty files in a temporary folder, so existence checks pass or
 * fail as intended, and deletes the folder afterwards.
 */
using System.IO;
using Xunit;

namespace AppLibrary.Tests
{
    public class PathProviderTests
    {
        private static string Launch(PathInfo pathInfo)
        {
            return new PathProvider(pathInfo, "Product", "1.0").ValidatedApplicationPath;
        }

        [Fact]
        public void TheCommandLineComesFromTheFirstPathWhoseFileExists()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string regApp = Path.Combine(folder, "reg.exe");
            string storeApp = Path.Combine(folder, "store.exe");
            Directory.CreateDirectory(folder);
            File.WriteAllText(regApp, string.Empty);
            File.WriteAllText(storeApp, string.Empty);
            try
            {
                // The registry path wins when both files exist. With only a store path, the store
                // path is used.
                Assert.Equal(regApp, Launch(new PathInfo() { RegApplicationPath = regApp, StoreApplicationPath = storeApp }));
                Assert.Equal(storeApp, Launch(new PathInfo() { StoreApplicationPath = storeApp }));
                // Quotes are dropped when the path stands alone but kept when arguments follow it.
                Assert.Equal(regApp, Launch(new PathInfo() { RegApplicationPath = "\"" + regApp + "\"" }));
                Assert.Equal("\"" + regApp + "\" -x", Launch(new PathInfo() { RegApplicationPath = "\"" + regApp + "\" -x" }));
                // A -Market= argument must match the product's Market, ignoring case: EU with eu
                // passes, while EU with US gives an empty line.
                Assert.Equal("\"" + regApp + "\" -Market=EU", Launch(new PathInfo() { RegApplicationPath = "\"" + regApp + "\" -Market=EU", Market = "eu" }));
                Assert.Equal(string.Empty, Launch(new PathInfo() { RegApplicationPath = "\"" + regApp + "\" -Market=EU", Market = "US" }));
                // A {0} in the store path is filled with the installation folder. A missing file
                // gives an empty string, with or without the placeholder.
                Assert.Equal(storeApp, Launch(new PathInfo() { StoreApplicationPath = Path.Combine("{0}", "store.exe"), RegInstallationPath = folder }));
                Assert.Equal(string.Empty, Launch(new PathInfo() { StoreApplicationPath = Path.Combine("{0}", "missing.exe"), RegInstallationPath = folder }));
                Assert.Equal(string.Empty, Launch(new PathInfo() { StoreApplicationPath = Path.Combine(folder, "missing.exe") }));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AProductWithNoPathGivesAnEmptyCommandLineWithOrWithoutAMarketOrFolder()
        {
            // With no path, the result is empty whatever Market or folder is set.
            Assert.Equal(string.Empty, Launch(new PathInfo()));
            Assert.Equal(string.Empty, Launch(new PathInfo() { Market = "EU" }));
            Assert.Equal(string.Empty, Launch(new PathInfo() { RegInstallationPath = Path.GetTempPath() }));
        }
    }
}
