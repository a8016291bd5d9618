/*
 * Singleton model cache for currencies; it wraps the entity cache and uses the base Map, so models
 * carry only code, version, norm and description.
 */
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class CurrencyRefDataCache : RefDataModelCache<CurrencyRefData, CurrencyRefDataModel>
    {
        public static CurrencyRefDataCache Instance { get; } = new CurrencyRefDataCache();

        private CurrencyRefDataCache() : base(EntityCaches.CurrencyRefDataCache.Instance)
        {
        }
    }
}
