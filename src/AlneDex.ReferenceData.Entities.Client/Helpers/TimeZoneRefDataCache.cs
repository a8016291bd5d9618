/*
 * Singleton cache of time zones, loaded lazily from the embedded TimeZones.tsv by the base cache.
 */
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class TimeZoneRefDataCache : RefDataCache<TimeZoneRefData>
    {
        public static TimeZoneRefDataCache Instance { get; } = new TimeZoneRefDataCache();

        private TimeZoneRefDataCache() : base("TimeZones.tsv")
        {
        }
    }
}
