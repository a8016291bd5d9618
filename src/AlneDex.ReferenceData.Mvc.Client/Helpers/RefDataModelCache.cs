/*
 * Exposes an entity cache as view models: it stores no data itself, forwards each lookup to its
 * source and maps the result. Subclasses choose the source and may override Map to copy extra
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using AlneDex.ReferenceData.Entities.Client.Helpers;
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public abstract class RefDataModelCache<TEntity, TModel> where TEntity : RefData, new() where TModel : RefDataModel, new()
    {
        private readonly RefDataCache<TEntity> source;

        protected RefDataModelCache(RefDataCache<TEntity> source)
        {
            this.source = source;
        }

        public IDictionary<string, TModel> GetAll()
        {
            // Builds a new dictionary of newly mapped models on every call, keyed as in the
            // source.
            return source.GetAll().ToDictionary(pair => pair.Key, pair => Map(pair.Value));
        }

        public TModel Get(string code)
        {
            return ToModel(source.Get(code));
        }

        public TModel Get(string code, string version, string norm)
        {
            return ToModel(source.Get(code, version, norm));
        }

        public void ClearCache()
        {
            // Clears the shared entity singleton, so every other user of it reloads too.
            source.ClearCache();
        }

        protected virtual TModel Map(TEntity entity)
        {
            // Code, version and norm are wrapped in new ValueModel objects; Description is the
            // entity's own LocalizedText.
            return new TModel
            {
                Code = new ValueModel { Value = entity.Code },
                Version = new ValueModel { Value = entity.Version },
                Norm = new ValueModel { Value = entity.Norm },
                Description = entity.Description
            };
        }

        private TModel ToModel(TEntity entity)
        {
            // A miss in the source stays null instead of reaching Map.
            return entity == null ? null : Map(entity);
        }
    }
}
