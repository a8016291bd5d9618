/*
 * Singleton cache of languages, loaded lazily from the embedded Languages.tsv by the base cache.
 */
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class LanguageRefDataCache : RefDataCache<LanguageRefData>
    {
        public static LanguageRefDataCache Instance { get; } = new LanguageRefDataCache();

        private LanguageRefDataCache() : base("Languages.tsv")
        {
        }
    }
}
