/*
 * Singleton model cache for time zones; it wraps the entity cache and uses the base Map, so models
 * carry only code, version, norm and description.
 */
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class TimeZoneRefDataCache : RefDataModelCache<TimeZoneRefData, TimeZoneRefDataModel>
    {
        public static TimeZoneRefDataCache Instance { get; } = new TimeZoneRefDataCache();

        private TimeZoneRefDataCache() : base(EntityCaches.TimeZoneRefDataCache.Instance)
        {
        }
    }
}
