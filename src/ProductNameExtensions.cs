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
                // The match uses Contains, but the cut is made at the known name's length from the
                // start. The result is correct only when the name is a prefix; otherwise the wrong
                // span is kept.
                if (productName.Contains(knownProductName))
                {
                    // For example, "Compound Discoverer 2.0" has length 23 and the name has length
                    // 19, so 4 characters are removed. A null input throws here.
                    tempProductName = productName.Remove(knownProductName.Length, productName.Length - knownProductName.Length);
                    break;
                }
            }

            return tempProductName;
        }
    }
}
