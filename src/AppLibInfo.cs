/*
 * Describes one application entry: identity, version parts, icon, label and expander items, plus
 * computed version strings. Only Tag, Type and ApplicationPath lack XmlIgnore, so an XmlSerializer
 * writes and reads just those three; every other value must be set in code. The copy constructor
 * duplicates the scalar values, and the Is* checks classify the entry by its Alias text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace AppLibrary
{
    public class AppLibInfo
    {
        /// <summary>
        /// Owned by this instance and exposed read-only; the copy constructor leaves it empty
        /// rather than copying it.
        /// </summary>
        private readonly List<ReleaseInfo> minorReleaseInfo = new List<ReleaseInfo>();

        /// <summary>
        /// Empty strings here keep the Alias comparisons in the Is* methods working on a fresh
        /// instance; version and path fields stay null.
        /// </summary>
        public AppLibInfo()
        {
            Alias = string.Empty;
            Description = string.Empty;
            DisplayName = string.Empty;
            IsChild = false;
            ChildName = string.Empty;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so with a null argument every string
        /// stays null, not empty. AppExpanderItemList is assigned by reference, so both instances
        /// share one list.
        /// </summary>
        public AppLibInfo(AppLibInfo appLibInfo)
        {
            if (appLibInfo != null)
            {
                this.Alias = appLibInfo.Alias;
                this.ApplicationPath = appLibInfo.ApplicationPath;
                this.BuildNumber = appLibInfo.BuildNumber;
                this.BuildVersion = appLibInfo.BuildVersion;
                this.Description = appLibInfo.Description;
                this.IconPath = appLibInfo.IconPath;
                this.InstallDate = appLibInfo.InstallDate;
                this.IsChild = appLibInfo.IsChild;
                this.Name = appLibInfo.Name;
                this.ChildName = appLibInfo.ChildName;
                this.NeedUpgrade = appLibInfo.NeedUpgrade;
                this.ReleaseDate = appLibInfo.ReleaseDate;
                this.ReleaseMain = appLibInfo.ReleaseMain;
                this.Tag = appLibInfo.Tag;
                this.Type = appLibInfo.Type;
                this.VersionAlias = appLibInfo.VersionAlias;
                this.VersionBuild = appLibInfo.VersionBuild;
                this.VersionLevel = appLibInfo.VersionLevel;
                this.VersionMain = appLibInfo.VersionMain;
                this.VersionMaintenance = appLibInfo.VersionMaintenance;
                this.VersionMinor = appLibInfo.VersionMinor;
                this.DisplayName = appLibInfo.DisplayName;
                this.AppExpanderItemList = appLibInfo.AppExpanderItemList;
            }
        }

        [XmlIgnore]
        public List<ReleaseInfo> MinorReleaseInfo { get { return this.minorReleaseInfo; } }
        [XmlIgnore]
        public string Alias { get; set; }
        [XmlIgnore]
        public string VersionMain { get; set; }
        [XmlIgnore]
        public string VersionMinor { get; set; }
        public string Tag { get; set; }
        [XmlIgnore]
        public string VersionMaintenance { get; set; }
        [XmlIgnore]
        public string VersionBuild { get; set; }
        [XmlIgnore]
        public string VersionLevel { get; set; }
        [XmlIgnore]
        public string BuildNumber { get; set; }
        [XmlIgnore]
        public string Description { get; set; }
        public string Type { get; set; }
        [XmlIgnore]
        public string Name { get; set; }
        [XmlIgnore]
        public bool IsChild { get; set; }
        [XmlIgnore]
        public string ChildName { get; set; }
        [XmlIgnore]
        public string BuildVersion { get; set; }

        /// <summary>
        /// VersionLevel wins when it has text; otherwise BuildVersion, which may itself be null.
        /// </summary>
        [XmlIgnore]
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

        [XmlIgnore]
        public string InstallDate { get; set; }

        [XmlIgnore]
        public string ReleaseDate { get; set; }

        [XmlIgnore]
        public string ReleaseMain { get; set; }

        [XmlIgnore]
        public string VersionAlias { get; set; }

        /// <summary>
        /// Prefers VersionAlias over ReleaseMain; VersionIdentifier uses it for its short form.
        /// </summary>
        [XmlIgnore]
        public string DisplayReleaseMain 
        { 
            get
            {
                if (!string.IsNullOrEmpty(this.VersionAlias))
                {
                    return this.VersionAlias;
                }
                return this.ReleaseMain;
            }
        }

        [XmlIgnore]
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
                    return string.Format("{0}.{1}", this.DisplayReleaseMain, this.VersionBuild);
                }
                return string.Empty;
            }
        }
        public string ApplicationPath { get; set; }
        [XmlIgnore]
        public string IconPath { get; set; }
        [XmlIgnore]
        public string DisplayName { get; set; }
        [XmlIgnore]
        public int NeedUpgrade { get; set; }
        [XmlIgnore]
        public List<AppExpanderItem> AppExpanderItemList { get; set; }

        /// <summary>
        /// Anything not aliased WebLink counts as installed, including WebApp and Legacy entries.
        /// </summary>
        public bool IsInstalledApp()
        {
            return !IsWebLink();
        }
        public bool IsWebLink()
        {
            // Exact, case-sensitive ordinal match on the Alias text, so "weblink" does not match.
            return this.Alias.Equals("WebLink");
        }
        public bool IsWebApp()
        {
            return this.Alias.Equals("WebApp");
        }
        public bool IsLegacy()
        {
            return this.Alias.Equals("Legacy");
        }
    }
}
