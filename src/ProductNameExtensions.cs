namespace AppLibrary
{
    /// <summary>
    /// Trims a version suffix from known product names.
    /// </summary>
    public static class ProductNameExtensions
    {
        /// <summary>
        /// this will turn "Compound Discoverer 2.0" into "Compound Discoverer"
        /// this will turn "Proteome Discoverer 1.4" into "Proteome Discoverer"
        /// if not recognized, leave as is
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public static string ToPureProductName(this string productName)
        {
            string[] knownProductNames = { "Compound Discoverer", "Proteome Discoverer" };
            var tempProductName = productName;
            foreach (var knownProductName in knownProductNames)
            {
                // The known name may stand anywhere; everything after it is cut.
                if (productName.Contains(knownProductName))
                {
                    // For example, "Compound Discoverer 2.0" has length 23 and the name ends at 19,
                    // so 4 characters are removed. A null input throws here.
                    tempProductName = productName.Remove(productName.IndexOf(knownProductName) + knownProductName.Length);
                    break;
                }
            }

            return tempProductName;
        }
    }
}
