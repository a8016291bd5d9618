/*
 * Singleton cache of currencies, loaded lazily from the embedded Currencies.tsv by the base cache.
 */
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class CurrencyRefDataCache : RefDataCache<CurrencyRefData>
    {
        public static CurrencyRefDataCache Instance { get; } = new CurrencyRefDataCache();

        private CurrencyRefDataCache() : base("Currencies.tsv")
        {
        }
    }
}
