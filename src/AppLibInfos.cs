/*
 * Holds the application entry list and an upgrade count; FindAllByType returns a new list of
 * entries whose Type equals the given text exactly, in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace AppLibrary
{
    public class AppLibInfos
    {
        public AppLibInfos()
        {
            this.AppLibInfoList = new List<AppLibInfo>();
        }

        public List<AppLibInfo> AppLibInfoList { get; set; }

        public int UpgradeCount { get; set; }

        public List<AppLibInfo> FindAllByType(string type)
        {
            return this.AppLibInfoList.Where(productInfo => productInfo.Type == type).ToList<AppLibInfo>();
        }
    }
}
