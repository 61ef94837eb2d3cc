using Microsoft.Win32;

namespace AppLibrary
{
    /// <summary>
    /// Keeps the classic or new home view as a per-user registry flag, "1" for classic.
    /// </summary>
    public static class ClassViewSwitchManager
    {
        private const string Key = @"Software\Daltelix\Xcalibur\Home Page\Settings";
        private const string FlagName = "IsClassicView";
        private const string ClassicViewNo = "0";
        private const string ClassicViewYes = "1";

        /// <summary>
        /// A missing key or missing value means the new view.
        /// </summary>
        public static bool IsClassicView()
        {
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(Key))
            {
                if (registryKey != null)
                {
                    // The cast throws if the value was stored as something other than a string.
                    string flag = (string)(registryKey.GetValue(FlagName, ClassicViewNo));
                    registryKey.Close();
                    return flag == ClassicViewYes;
                }
            }

            return false;
        }

        /// <summary>
        /// Flips the current setting; CreateSubKey opens the key writable, or creates it when it is
        /// absent, so the first switch sets the classic view.
        /// </summary>
        public static void ChangeClassicViewSetting()
        {
            string classicViewFlag = IsClassicView() ? ClassicViewNo : ClassicViewYes;
            using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(Key))
            {
                registryKey.SetValue(FlagName, classicViewFlag);
                registryKey.Close();
            }
        }
    }
}
