/*
 * Singleton cache of category types from the embedded CategoryTypes.tsv; their Code is what norms
 * are matched against.
 */
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class CategoryTypeRefDataCache : RefDataCache<CategoryTypeRefData>
    {
        public static CategoryTypeRefDataCache Instance { get; } = new CategoryTypeRefDataCache();

        private CategoryTypeRefDataCache() : base("CategoryTypes.tsv")
        {
        }
    }
}
