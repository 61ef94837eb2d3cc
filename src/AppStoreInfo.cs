/*
 * Describes store application entries and filters them into two sorted views. AppStoreInfo mirrors
 * AppLibInfo's version logic but has no XmlIgnore, so all its settable properties round-trip
 * through XmlSerializer. AppStoreInfos keeps the full store list and a menu list. Its two ordered
 * properties each build a fresh list of Type "1" entries, one sorted by DisplayName and one by
 * Description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

#pragma warning disable SA1611
#pragma warning disable SA1623
#pragma warning disable SA1649

namespace AppLibrary
{
    public class AppStoreInfo
    {
        /// <summary>
        /// Alias, Description, DisplayName, Market and ChildName default to empty, and
        /// AppExpanderItemList to an empty list; the other strings stay null.
        /// </summary>
        public AppStoreInfo()
        {
            Alias = string.Empty;
            Description = string.Empty;
            DisplayName = string.Empty;
            Market = string.Empty;
            IsChild = false;
            ChildName = string.Empty;
            this.AppExpanderItemList = new List<AppExpanderItem>();
        }

        public string Alias { get; set; }
        public string Name { get; set; }
        public bool IsChild { get; set; }
        public string ChildName { get; set; }
        public string VersionMain { get; set; }
        public string VersionMinor { get; set; }
        public string Tag { get; set; }
        public string StoreTag { get; set; }
        public string VersionMaintenance { get; set; }
        public string VersionBuild { get; set; }
        public string VersionLevel { get; set; }
        public string BuildNumber { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string BuildVersion { get; set; }
        public string ProductVersion 
        { 
            get
            {
                if (!string.IsNullOrEmpty(this.VersionLevel))
                {
                    return this.VersionLevel;
                }
                return this.BuildVersion;
            }
        }
        public string ReleaseDate { get; set; }
        /// <summary>
        /// Unlike AppLibInfo, the short form joins VersionLevel and VersionBuild: "2" and "12" give
        /// "2.12".
        /// </summary>
        public string VersionIdentifier
        {
            get
            {
                if (!string.IsNullOrEmpty(this.VersionMain))
                {
                    return string.Format("{0}.{1}.{2}.{3}", this.VersionMain, this.VersionMinor, this.BuildNumber, this.VersionMaintenance);
                }
                else if (!string.IsNullOrEmpty(this.VersionBuild))
                {
                    return string.Format("{0}.{1}", this.VersionLevel, this.VersionBuild);
                }
                return string.Empty;
            }
        }
        public string Market { get; set; }
        public string ApplicationPath { get; set; }
        public string DetailDescription { get; set; }
        public string TryItNow { get; set; }
        public string MoreInformation { get; set; }
        public string HowToOrder { get; set; }
        public string SystemRequirements { get; set; }
        public string IconPath { get; set; }
        /// <summary>
        /// Inserts "Up" before every ".png" in the path: "img/a.png" becomes "img/aUp.png"; a path
        /// without ".png" is returned unchanged.
        /// </summary>
        public string UpgradeIconPath 
        {
            get
            {
                return this.IconPath.Replace(".png", "Up.png");
            }
        }
        public string DisplayName { get; set; }
        public List<AppExpanderItem> AppExpanderItemList { get; set; }
        public string InstallationPathKey { get; set; }

        /// <summary>
        /// Exact, case-sensitive comparisons of Alias, as in AppLibInfo.
        /// </summary>
        public bool IsThirdParty()
        {
            return this.Alias.Equals("ThirdParty");
        }

        public bool IsWebLink()
        {
            return this.Alias.Equals("WebLink");
        }

        public bool IsWebApp()
        {
            return this.Alias.Equals("WebApp");
        }
    }

    /// <summary>
    /// AppStoreObject fills AppStoreInfoList and AppLibMenuList after loading; both start empty,
    /// never null.
    /// </summary>
    public class AppStoreInfos
    {
        public AppStoreInfos()
        {
            AppStoreInfoList = new List<AppStoreInfo>();
            AppLibMenuList = new List<AppStoreInfo>();
        }

        public List<AppStoreInfo> AppStoreInfoList { get; set; }

        public List<AppStoreInfo> AppLibMenuList { get; set; }

        /// <summary>
        /// Rebuilt on each get: keeps entries whose Type is exactly "1" and whose DisplayName is
        /// non-empty, then sorts them by DisplayName with the default string comparer. Changes to
        /// the returned list do not reach AppStoreInfoList.
        /// </summary>
        public List<AppStoreInfo> AppLibAvailableOrderedList
        {
            get
            {
                return this.AppStoreInfoList.Where(x => { return x.Type.Equals("1") && !string.IsNullOrEmpty(x.DisplayName); })
                    .ToList<AppStoreInfo>().OrderBy(x => { return x.DisplayName; })
                    .ToList<AppStoreInfo>();
            }
        }

        /// <summary>
        /// Same filter, but on Description, which is also the sort key; entries with an empty
        /// Description are left out.
        /// </summary>
        public List<AppStoreInfo> AppStoreAvailableOrderedList
        {
            get
            {
                return this.AppStoreInfoList.Where(x => { return x.Type.Equals("1") && !string.IsNullOrEmpty(x.Description); })
                    .ToList<AppStoreInfo>().OrderBy(x => { return x.Description; })
                    .ToList<AppStoreInfo>();
            }
        }
    }
}
