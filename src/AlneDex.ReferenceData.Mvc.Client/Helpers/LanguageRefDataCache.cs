/*
 * Singleton model cache for languages; it wraps the entity cache and uses the base Map, so models
 * carry only code, version, norm and description.
 */
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class LanguageRefDataCache : RefDataModelCache<LanguageRefData, LanguageRefDataModel>
    {
        public static LanguageRefDataCache Instance { get; } = new LanguageRefDataCache();

        private LanguageRefDataCache() : base(EntityCaches.LanguageRefDataCache.Instance)
        {
        }
    }
}
