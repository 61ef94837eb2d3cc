/*
 * Supplies three fixed starting numbers through static read-only properties. IndexProvider numbers
 * its expander dropdowns from ExpanderStartID, 32124, and restarts at that value on each page it
 * writes.
 */
namespace AppLibrary
{
    public class TagProvider
    {
        private const int AppLibStartIDNumber = 34001;
        private const int AppStoreStartIDNumber = 35001;
        private const int ExpanderStartIDNumber = 32124;

        public static int AppLibStartID
        {
            get { return AppLibStartIDNumber; }
        }

        public static int AppStoreStartID
        {
            get { return AppStoreStartIDNumber; }
        }

        public static int ExpanderStartID
        {
            get { return ExpanderStartIDNumber; }
        }
    }
}
