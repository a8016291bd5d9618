/*
 * Singleton cache of commercial terms, loaded lazily from the embedded CommercialTerms.tsv through
 * the shared base cache.
 */
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class CommercialTermRefDataCache : RefDataCache<CommercialTermRefData>
    {
        public static CommercialTermRefDataCache Instance { get; } = new CommercialTermRefDataCache();

        private CommercialTermRefDataCache() : base("CommercialTerms.tsv")
        {
        }
    }
}
