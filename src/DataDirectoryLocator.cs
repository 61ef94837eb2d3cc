/*
 * Builds every file and folder location from the folder of the running executable. The layout is
 * an HTML folder beside the executable holding the index pages. Under it sit an img folder with
 * Home, appLib and appStore image subfolders, and a Data folder with the XML data files. Full-name
 * methods return absolute paths, and the Create*Uri methods wrap those paths in absolute file
 * URIs. The relative-name methods build image paths from either the executable folder or the HTML
 * folder.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace AppLibrary
{
    public static class DataDirectoryLocator
    {
        /// <summary>
        /// Folder names, file names and the png name pattern joined by the methods below; changing
        /// one moves every path built from it.
        /// </summary>
        private const string AppLib = "appLib";
        private const string AppLibDataName = "appLib.xml";
        private const string AppStore = "appStore";
        private const string AppStoreDataName = "appStore.xml";
        private const string AppXcalDataName = "appXcal.xml";
        private const string ImageNameFormat = "{0}.png";
        private const string HTML = "HTML";
        private const string Home = "Home";
        private const string Img = "img";
        private const string IndexAppLibName = "indexAppLib.html";
        private const string IndexAppStoreName = "indexAppStore.html";
        private const string IndexHomeName = "indexHome.html";
        private const string IndexHomeClassicName = "indexHomeClassic.html";
        private const string Data = "Data";

        /// <summary>
        /// Absolute image path: id "42" gives the executable folder plus HTML\img\appLib\42.png on
        /// Windows.
        /// </summary>
        public static string GetAppLibImageFullName(string id)
        {
            return Path.Combine(GetAppLibImagePath(), string.Format(ImageNameFormat, id));
        }

        /// <summary>
        /// Relative to the executable folder: id "42" gives HTML\img\appLib\42.png.
        /// </summary>
        public static string GetAppLibImageHtmlRelativeName(string id)
        {
            return Path.Combine(GetAppLibImageRelativePath(true), string.Format(ImageNameFormat, id));
        }

        /// <summary>
        /// Relative to the HTML folder, where the index pages live: id "42" gives
        /// img\appLib\42.png.
        /// </summary>
        public static string GetAppLibImageRelativeName(string id)
        {
            return Path.Combine(GetAppLibImageRelativePath(false), string.Format(ImageNameFormat, id));
        }

        public static string GetAppLibDataFullName()
        {
            return Path.Combine(GetDataFolderPath(), AppLibDataName);
        }

        /// <summary>
        /// Returns a file system path string, not a Uri; CreateAppLibUri wraps the same path.
        /// </summary>
        public static string GetAppLibUriFullName()
        {
            return Path.Combine(GetHtmlFolderPath(), IndexAppLibName);
        }

        /// <summary>
        /// Page name given inline; no Create*Uri method builds a Uri for it.
        /// </summary>
        public static string GetNewTabUriFullName()
        {
            return Path.Combine(GetHtmlFolderPath(), "NewTab.html");
        }

        public static string GetAppStoreImageFullName(string id)
        {
            return Path.Combine(GetAppStoreImageFolderPath(), string.Format(ImageNameFormat, id));
        }

        public static string GetAppStoreImageRelativeName(string id)
        {
            return Path.Combine(GetAppStoreImageRelativePath(false), string.Format(ImageNameFormat, id));
        }

        public static string GetAppStoreImageHtmlRelativeName(string id)
        {
            return Path.Combine(GetAppStoreImageRelativePath(true), string.Format(ImageNameFormat, id));
        }

        public static string GetAppStoreDataFullName()
        {
            return Path.Combine(GetDataFolderPath(), AppStoreDataName);
        }

        public static string GetAppStoreUriFullName()
        {
            return Path.Combine(GetHtmlFolderPath(), IndexAppStoreName);
        }

        public static string GetHomeUriFullName()
        {
            return Path.Combine(GetHtmlFolderPath(), IndexHomeName);
        }

        public static string GetAppXcalDataFullName()
        {
            return Path.Combine(GetDataFolderPath(), AppXcalDataName);
        }

        public static Uri CreateHomePageUri()
        {
            return CreateUri(IndexHomeName);
        }

        /// <summary>
        /// The classic home page has only this Uri builder and no full-name path method.
        /// </summary>
        public static Uri CreateHomeClassicPageUri()
        {
            return CreateUri(IndexHomeClassicName);
        }

        public static Uri CreateAppLibUri()
        {
            return CreateUri(IndexAppLibName);
        }

        public static Uri CreateAppStoreUri()
        {
            return CreateUri(IndexAppStoreName);
        }

        /// <summary>
        /// Return the bare page names without any folder.
        /// </summary>
        public static string GetIndexHomeName()
        {
            return IndexHomeName;
        }

        public static string GetIndexAppLibName()
        {
            return IndexAppLibName;
        }

        public static string GetIndexAppStoreName()
        {
            return IndexAppStoreName;
        }

        public static string GetHtmlFolderPath()
        {
            return Path.Combine(GetExecutableFolderPath(), HTML);
        }

        public static string GetExecutableFolderPath()
        {
            // Application.ExecutablePath is the Windows Forms entry executable, so paths follow
            // where that program runs from, not the working directory.
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        public static string GetHomeImagePath()
        {
            return Path.Combine(GetImageFolderPath(), Home);
        }

        public static string GetAppLibImagePath()
        {
            return Path.Combine(GetImageFolderPath(), AppLib);
        }

        /// <summary>
        /// includeHTML picks the base the result is relative to: true for the executable folder,
        /// false for the HTML folder.
        /// </summary>
        private static string GetAppLibImageRelativePath(bool includeHTML)
        {
            if (!includeHTML)
            {
                return Path.Combine(Img, AppLib);
            }

            return Path.Combine(HTML, Img, AppLib);
        }

        public static string GetAppStoreImageFolderPath()
        {
            return Path.Combine(GetImageFolderPath(), AppStore);
        }

        private static string GetAppStoreImageRelativePath(bool includeHtml)
        {
            if (!includeHtml)
            {
                return Path.Combine(Img, AppStore);
            }

            return Path.Combine(HTML, Img, AppStore);
        }

        public static string GetImageFolderPath()
        {
            return Path.Combine(GetHtmlFolderPath(), Img);
        }

        /// <summary>
        /// Data files live under the HTML folder, not beside the executable.
        /// </summary>
        public static string GetDataFolderPath()
        {
            return Path.Combine(GetHtmlFolderPath(), Data);
        }

        private static Uri CreateUri(string indexHtml)
        {
            return new Uri(Path.Combine(GetHtmlFolderPath(), indexHtml), UriKind.Absolute);
        }
    }
}
