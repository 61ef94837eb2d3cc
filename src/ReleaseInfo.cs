/*
 * Holds the name, alias, version and date fields of a release as plain strings and derives display
 * strings from them. A non-empty alias takes precedence over the name, and the identifiers join
 * that chosen name with ReleaseMain and then VersionIdentifier.
 */
namespace AppLibrary
{
    using System;
    using System.Text;

    /// <summary>
    /// Serializable lets the runtime serialize the auto-property backing fields, so renaming or
    /// retyping properties changes the stored shape.
    /// </summary>
    [Serializable]
    public class ReleaseInfo
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string VersionMajor { get; set; }
        public string VersionMinor { get; set; }
        public string VersionMaintenance { get; set; }
        public string VersionBuildNumber { get; set; }

        public string Description { get; set; }
        public string InstallDate { get; set; }
        public string ReleaseDate { get; set; }
        public string ModelNumber { get; set; }
        public string VersionFirmware { get; set; }
        public string ModificationDate { get; set; }
        public string MyProductName { get; set; }
        public string ReleaseMain { get; set; }
        public string VersionIdentifier { get; set; }

        private string ProductName
        {
            get { return string.IsNullOrEmpty(this.Alias) ? this.Name : this.Alias; }
        }

        /// <summary>
        /// For example, with Alias empty, Name Tool and ReleaseMain 2.1 this gives "Tool 2.1"; null
        /// parts append nothing and leave a lone space.
        /// </summary>
        public string ProductIdentifier
        {
            get
            {
                var sbuf = new StringBuilder();
                sbuf.Append(this.ProductName);
                sbuf.Append(" ");
                sbuf.Append(this.ReleaseMain);
                return sbuf.ToString();
            }
        }

        /// <summary>
        /// Returns Alias or Name by the same rule as ProductName; ReleaseMain is not used here.
        /// </summary>
        public string DisplayReleaseMain
        {
            get
            {
                var sbuf = new StringBuilder();
                sbuf.Append(string.IsNullOrEmpty(this.Alias) ? this.Name : this.Alias);
                return sbuf.ToString();
            }
        }

        /// <summary>
        /// Appends " - " and VersionIdentifier to ProductIdentifier, for example "Tool 2.1 - 7".
        /// </summary>
        public string FullProductIdentifier
        {
            get
            {
                var sbuf = new StringBuilder();
                sbuf.Append(this.ProductIdentifier);
                sbuf.Append(" - ");
                sbuf.Append(this.VersionIdentifier);
                return sbuf.ToString();
            }
        }
    }
}
