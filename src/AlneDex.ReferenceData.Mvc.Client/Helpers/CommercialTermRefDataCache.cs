/*
 * Singleton model cache for commercial terms; it wraps the entity cache and uses the base Map, so
 * models carry only code, version, norm and description.
 */
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class CommercialTermRefDataCache : RefDataModelCache<CommercialTermRefData, CommercialTermRefDataModel>
    {
        public static CommercialTermRefDataCache Instance { get; } = new CommercialTermRefDataCache();

        private CommercialTermRefDataCache() : base(EntityCaches.CommercialTermRefDataCache.Instance)
        {
        }
    }
}
