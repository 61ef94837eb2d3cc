/*
 * Works out a launch command for an installed program from registry and store path data. The
 * constructor stores the inputs and computes ValidatedApplicationPath once. The chosen application
 * path is split into ProgramPath and ProgramParam, and a market filter may reject it. The program
 * is then found directly, through an installation folder placeholder, or through a Start Menu
 * shortcut with a matching file name and product version. The result is a quoted command line, or
 * empty when nothing matches.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using IWshRuntimeLibrary;

#pragma warning disable SA1304
#pragma warning disable SA1400
#pragma warning disable SA1401
#pragma warning disable SA1600
#pragma warning disable SA1625
#pragma warning disable SA1633
#pragma warning disable SA1649

namespace AppLibrary
{
    /// <summary>
    /// Path inputs for one product: the registry application path takes precedence over the store
    /// path, and Market, when set, must occur in the program parameters.
    /// </summary>
    public class PathInfo
    {
        public string RegApplicationPath { get; set; }
        public string RegInstallationPath { get; set; }
        public string StoreApplicationPath { get; set; }
        public string Market { get; set; }
    }

    public class PathProvider
    {
        /// <summary>
        /// SetResultPath reads pathInfo at once, so it has to be set; later changes to PathInfo or
        /// ProductVersion do not recompute ValidatedApplicationPath.
        /// </summary>
        public PathProvider(PathInfo pathInfo, string productName, string productVersion)
        {
            PathInfo = pathInfo;
            ProductName = productName;
            ProductVersion = productVersion;
            ValidatedApplicationPath = SetResultPath();
        }

        public PathInfo PathInfo { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string ProgramPath { get; set; }
        public string ProgramParam { get; set; }
        public string ValidatedApplicationPath { get; set; }

        private string SetResultPath()
        {
            string resultPath = string.Empty;
            // A non-empty registry path replaces the store path entirely; the store path is used
            // only when the registry one is null or empty.
            string applicationPath = (string.IsNullOrEmpty(PathInfo.RegApplicationPath) ? PathInfo.StoreApplicationPath : PathInfo.RegApplicationPath);
            SetProgramPathAndParam(applicationPath);
            // A market filter keeps the product only if the parameter text contains it, ignoring
            // case; with no usable path ProgramParam is empty here, so the result stays empty.
            if (!string.IsNullOrEmpty(PathInfo.Market) && !ProgramParam.ToLower().Contains(PathInfo.Market.ToLower()))
            {
                return resultPath;
            }

            // With no installation folder, ProgramPath is treated as a complete path.
            if (string.IsNullOrEmpty(PathInfo.RegInstallationPath))
            {
                // File.Exists is false for a directory or an empty ProgramPath, which sends the
                // lookup to the shortcut search.
                if (File.Exists(ProgramPath))//Condition 0
                {
                    resultPath = GetFormattedResultPath(ProgramPath, ProgramParam);
                }
                else//Condition1. Check the start menu shortcut
                {
                    string shortcutFileName = Path.GetFileName(ProgramPath);
                    string commonStartMenu = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
                    if (!string.IsNullOrEmpty(commonStartMenu))
                    {
                        // Only the direct subfolders of Programs are searched; shortcuts placed
                        // straight in Programs or nested deeper are not looked at.
                        string[] directoryList = Directory.GetDirectories(Path.Combine(commonStartMenu, "Programs"));
                        foreach (string directory in directoryList)
                        {
                            // Keeps files whose full path contains ".lnk" anywhere, in the order
                            // the file system returns them.
                            string[] fileList = Directory.GetFiles(directory).Where(n => n.Contains(".lnk")).ToArray();
                            foreach (string shortcutFullName in fileList)
                            {
                                if (!string.IsNullOrEmpty(shortcutFullName) && File.Exists(shortcutFullName))
                                {
                                    WshShell shell = new WshShell();
                                    IWshShortcut shortCut = (IWshShortcut)shell.CreateShortcut(shortcutFullName);

                                    /* Condition 1.1
                                    * Check file existent and file version !!! When check file version
                                    * using ProductVersion, because QualBrowser.exe does not contain
                                    * file version but product version. */
                                    if (File.Exists(shortCut.TargetPath) && Path.GetFileName(shortCut.TargetPath) == shortcutFileName &&
                                        FileVersionInfo.GetVersionInfo(shortCut.TargetPath).ProductVersion?.StartsWith(ProductVersion) == true)
                                    {
                                        resultPath = GetFormattedResultPath(shortCut.TargetPath, ProgramParam);
                                        // The first match wins; the folder loop below stops too.
                                        break;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(resultPath))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else//Condition2, replace with regInstallationPath
            {
                // ProgramPath acts as a format string here: "{0}\bin\a.exe" with installation
                // folder "C:\P" gives "C:\P\bin\a.exe".
                string tempResult = string.Format(ProgramPath, PathInfo.RegInstallationPath);
                if (File.Exists(tempResult))
                {
                    resultPath = GetFormattedResultPath(tempResult, ProgramParam);
                }
            }

            return resultPath;
        }

        /// <summary>
        /// Quotes the path and appends the parameter as is, with no added space: C:\a.exe and " -x"
        /// give the path in quotes followed directly by " -x"; with no parameter the path is left
        /// unquoted.
        /// </summary>
        private string GetFormattedResultPath(string path, string param)
        {
            if (!string.IsNullOrEmpty(param))
            {
                return string.Format("\"{0}\"{1}", path, param);
            }
            else
            {
                return string.Format("{0}", path);
            }
        }

        /// <summary>
        /// Splits on double quotes: "\"C:\a.exe\" -x" gives path "C:\a.exe" and parameter " -x"; a
        /// string with no parameter stays whole, less its quotes, with an empty parameter.
        /// </summary>
        private void SetProgramPathAndParam(string applicationPath)
        {
            // Leaves ProgramPath and ProgramParam empty when there is no path.
            ProgramPath = string.Empty;
            ProgramParam = string.Empty;
            if (string.IsNullOrEmpty(applicationPath)) { return; }

            string[] splitItem = { "\"" };
            string[] items = applicationPath.Split(splitItem, StringSplitOptions.RemoveEmptyEntries);
            // Trim strips quote characters only at the two ends, so a one-piece string keeps any
            // inner spaces.
            ProgramPath = applicationPath.Trim('"');
            // Pieces after the second are dropped.
            if (items.Length > 1)
            {
                ProgramPath = items[0];
                ProgramParam = items[1];
            }
        }
    }
}
