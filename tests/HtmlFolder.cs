using System;
using System.IO;
using Xunit;

// The tests share the HTML folder beside the test host, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppLibrary.Tests
{
    /// <summary>
    /// Creates the HTML and Data folders beside the running executable for one test and removes
    /// what it created.
    /// </summary>
    public sealed class HtmlFolder : IDisposable
    {
        private readonly bool existed = Directory.Exists(DataDirectoryLocator.GetHtmlFolderPath());

        public HtmlFolder()
        {
            Directory.CreateDirectory(DataDirectoryLocator.GetDataFolderPath());
        }

        /// <summary>
        /// Writes a catalogue whose entries are the inner XML of each AppStoreInfo element.
        /// </summary>
        public void WriteCatalogue(params string[] entries)
        {
            File.WriteAllText(
                DataDirectoryLocator.GetAppStoreDataFullName(),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<AppStoreInfos>\n<AppStoreInfoList>\n<AppStoreInfo>"
                + string.Join("</AppStoreInfo>\n<AppStoreInfo>", entries)
                + "</AppStoreInfo>\n</AppStoreInfoList>\n</AppStoreInfos>\n");
        }

        public void Dispose()
        {
            if (existed)
            {
                File.Delete(DataDirectoryLocator.GetAppStoreDataFullName());
                File.Delete(DataDirectoryLocator.GetAppStoreUriFullName());
                File.Delete(DataDirectoryLocator.GetNewTabUriFullName());
                File.Delete(DataDirectoryLocator.GetAppLibUriFullName());
            }
            else
            {
                Directory.Delete(DataDirectoryLocator.GetHtmlFolderPath(), true);
            }
        }
    }
}
