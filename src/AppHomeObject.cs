/*
 * Builds the fixed list of application entries for the home view, with nothing read from disk or
 * the registry. Load ignores its argument and calls Initialize, which appends seven AppLibInfo
 * records to HomeAppInfos.AppLibInfoList in a set order. The order is three setup entries, the
 * entry from GetNewQualitativeBrowser, two legacy browsers, then the entry from
 * GetLegacyQualitativeBrowser. Each record carries a tag, a label, an icon path under img and its
 * expander items.
 */
using System.Collections.Generic;

namespace AppLibrary
{
    public class AppHomeObject : IAppObject
    {
        /// <summary>
        /// Starts with an empty list, so entries only appear once Load runs.
        /// </summary>
        public AppHomeObject()
        {
            HomeAppInfos = new AppLibInfos();
        }
        public AppLibInfos HomeAppInfos { get; set; }

        /// <summary>
        /// The upgrade count is not used; each call appends all seven entries again because the
        /// list is not cleared first.
        /// </summary>
        public void Load(int numberOfAvailableUpgrades)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Entries whose Alias is "Legacy" make IsLegacy true; the others keep the empty Alias
            // set by the AppLibInfo constructor.
            HomeAppInfos.AppLibInfoList.Add(
                new AppLibInfo()
                {
                    Tag = "7331",
                    DisplayName = "Instrument Setup",
                    IconPath = "img/instrumentSetup.png",
                    AppExpanderItemList = new List<AppExpanderItem>()
                    {
                        new AppExpanderItem() { Id = "32885", DisplayName = "Last used method" }
                    }
                });
            // An empty expander list, rather than null, keeps AppExpanderItemList non-null for
            // every entry built here.
            HomeAppInfos.AppLibInfoList.Add(
                new AppLibInfo()
                {
                    Tag = "32839",
                    DisplayName = "Sequence Setup",
                    IconPath = "img/sequenceSetup.png",
                    AppExpanderItemList = new List<AppExpanderItem>()
                });
            HomeAppInfos.AppLibInfoList.Add(
                new AppLibInfo()
                {
                    Tag = "7332",
                    DisplayName = "Processing Setup",
                    IconPath = "img/processingSetup.png",
                    Alias = "Legacy",
                    AppExpanderItemList = new List<AppExpanderItem>()
                });
            HomeAppInfos.AppLibInfoList.Add(GetNewQualitativeBrowser());
            HomeAppInfos.AppLibInfoList.Add(
                new AppLibInfo() 
                {
                    Tag = "32874",
                    DisplayName = "Quan Browser",
                    IconPath = "img/quanBrowser.png",
                    Alias = "Legacy",
                    AppExpanderItemList = new List<AppExpanderItem>()
                    {
                        new AppExpanderItem() { Id = "32884", DisplayName = "Last sequence completed" }
                    }
                });
            HomeAppInfos.AppLibInfoList.Add(
                new AppLibInfo()
                {
                    Tag = "32875",
                    DisplayName = "Library Browser",
                    IconPath = "img/libraryBrowser.png",
                    Alias = "Legacy",
                    AppExpanderItemList = new List<AppExpanderItem>()
                });
            HomeAppInfos.AppLibInfoList.Add(GetLegacyQualitativeBrowser());
        }

        /// <summary>
        /// Returns a new object on each call, so it is never shared with HomeAppInfos. Unlike the
        /// setup entries it sets Name, and it leaves Alias empty so IsLegacy is false.
        /// </summary>
        public AppLibInfo GetNewQualitativeBrowser()
        {
            return new AppLibInfo()
            {
                Tag = "32915",
                DisplayName = "FreeStyle",
                IconPath = "img/freeStyle.png",
                Name = "FreeStyle",
                AppExpanderItemList = new List<AppExpanderItem>()
                {
                    new AppExpanderItem() { Id = "59485", DisplayName = "Last acquired raw file" },
                    new AppExpanderItem() { Id = "59486", DisplayName = "Sequence in progress" },
                    new AppExpanderItem() { Id = "59487", DisplayName = "Last sequence completed" }
                }
            };
        }

        /// <summary>
        /// Counterpart of GetNewQualitativeBrowser, marked Legacy, with its own tag and expander
        /// ids and a fourth expander item; also a new object per call.
        /// </summary>
        public AppLibInfo GetLegacyQualitativeBrowser()
        {
            return new AppLibInfo()
            {
                Tag = "32876",
                DisplayName = "Qual Browser",
                IconPath = "img/qualBrowser.png",
                Alias = "Legacy",
                Name = "QualBrowser",
                AppExpanderItemList = new List<AppExpanderItem>()
                {
                    new AppExpanderItem() { Id = "32881", DisplayName = "Last acquired raw file" },
                    new AppExpanderItem() { Id = "32882", DisplayName = "Sequence in progress" },
                    new AppExpanderItem() { Id = "32883", DisplayName = "Last sequence completed" },
                    new AppExpanderItem() { Id = "32889", DisplayName = "Last reprocessed sequence" }
                }
            };
        }
    }
}
