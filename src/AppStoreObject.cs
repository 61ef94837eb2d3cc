/*
 * Loads store entries from the store XML file and writes a store index back after matching them
 * against application entries. Load reads the file, numbers every entry with Tag and StoreTag, and
 * fills AppLibMenuList and AppStoreInfoList from the filtered views. Save then reorders
 * AppStoreInfoList by the upgrade state of the given entries and passes the result and
 * UpgradeCount to IndexProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

#pragma warning disable SA1137
#pragma warning disable SA1649

namespace AppLibrary
{
    public class AppStoreObject : IAppObject
    {
        public enum AppType
        {
            exe,
            html,
            TotalTypes,
        }

        public AppStoreObject()
        {
            AppStoreInfos = new AppStoreInfos();
        }

        public AppStoreInfos AppStoreInfos { get; set; }

        /// <summary>
        /// The argument is not used; calling Load again appends the file's entries a second time.
        /// </summary>
        public void Load(int numberOfAvailableUpgrades = 0)
        {
            LoadData();
        }

        public void Save(AppLibInfos appLibInfos)
        {
            List<AppStoreInfo> appStoreInfos = this.Update(appLibInfos, this.AppStoreInfos.AppStoreInfoList);
            this.SaveIndexFile(appLibInfos.UpgradeCount, appStoreInfos);
        }

        private void LoadData()
        {
            // A missing file is not an error: both lists stay as they were.
            string fileName = DataDirectoryLocator.GetAppStoreDataFullName();
            if (!File.Exists(fileName)) 
            {
                return;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(AppStoreInfos));
            AppStoreInfos tempAppStoreInfos;
            using (Stream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                tempAppStoreInfos = (AppStoreInfos)serializer.Deserialize(fileStream);
            }

            // Numbers are handed out in file order before any filtering, so entries left out below
            // still use up numbers and the kept ones can show gaps. Tag and StoreTag rise in step
            // from their start IDs.
            int tagId = TagProvider.AppLibStartID;
            int storeTagId = TagProvider.AppStoreStartID;

            foreach (AppStoreInfo appStoreInfo in tempAppStoreInfos.AppStoreInfoList)
            {
                appStoreInfo.Tag = string.Format("{0}", tagId++);
                appStoreInfo.StoreTag = string.Format("{0}", storeTagId++);
            }

            // The menu and store lists hold the same objects, so later edits by Update, such as
            // IconPath, show in both.
            foreach(AppStoreInfo appStoreInfo in tempAppStoreInfos.AppLibAvailableOrderedList)
            {
                this.AppStoreInfos.AppLibMenuList.Add(appStoreInfo);
            }

            foreach (AppStoreInfo appStoreInfo in tempAppStoreInfos.AppStoreAvailableOrderedList)
            {
                // only available in AppStore view if it has IconPath assigned
                if (!string.IsNullOrEmpty(appStoreInfo.IconPath))
                {
                    this.AppStoreInfos.AppStoreInfoList.Add(appStoreInfo);
                }
            }
        }

        /// <summary>
        /// Changes the list it is given, and Save passes AppStoreInfoList itself, so after Save
        /// that list holds only entries matched by neither loop. Example: entries A (NeedUpgrade 0)
        /// and B (NeedUpgrade 1) with store list [A, B, C]: A is removed, B gets the lib icon and
        /// moves first, the result is [B, C] and the store list is [C]. Other NeedUpgrade values
        /// are ignored.
        /// </summary>
        private List<AppStoreInfo> Update(AppLibInfos appLibInfos, List<AppStoreInfo> appStoreInfos)
        {
            List<AppLibInfo> appLibInfoList = appLibInfos.AppLibInfoList;
            List<AppStoreInfo> updatedStoreAppInfos = new List<AppStoreInfo>();
            foreach (AppLibInfo installed in appLibInfoList.FindAll(x => { return x.NeedUpgrade == 0; }).
                OrderBy(x => { return x.DisplayName; }).ToList<AppLibInfo>())
            {
                // Matched by Name against the converted product name; only the first match is
                // removed.
                AppStoreInfo matchedAppStoreInfo = appStoreInfos.FirstOrDefault(x => { return x.Name.Equals(installed.Name.ToPureProductName()); });

                if (matchedAppStoreInfo != null)
                {
                    appStoreInfos.Remove(matchedAppStoreInfo);
                }
            }

            foreach (AppLibInfo upgrade in appLibInfoList.FindAll(x => { return x.NeedUpgrade == 1; }).
                OrderBy(x => { return x.DisplayName; }).ToList<AppLibInfo>())
            {
                AppStoreInfo matchedAppStoreInfo = appStoreInfos.FirstOrDefault(x => { return !string.IsNullOrEmpty(x.DisplayName) && x.DisplayName.Equals(upgrade.DisplayName); });

                if (matchedAppStoreInfo != null)
                {
                    matchedAppStoreInfo.IconPath = upgrade.IconPath;
                    updatedStoreAppInfos.Add(matchedAppStoreInfo);
                    appStoreInfos.Remove(matchedAppStoreInfo);
                }
            }

            updatedStoreAppInfos.AddRange(appStoreInfos);

            return updatedStoreAppInfos;
        }

        private void SaveIndexFile(int availableUpgrade, List<AppStoreInfo> appStoreInfos)
        {
            IndexProvider indexProvider = new IndexProvider();
            indexProvider.SaveStoreFile(availableUpgrade, appStoreInfos);
        }
    }
}
