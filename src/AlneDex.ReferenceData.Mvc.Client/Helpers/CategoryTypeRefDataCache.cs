/*
 * Category type model cache; besides the shared fields it copies the localized Scope and Name,
 * which the demo and the category search read in the current culture.
 */
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class CategoryTypeRefDataCache : RefDataModelCache<CategoryTypeRefData, CategoryTypeRefDataModel>
    {
        public static CategoryTypeRefDataCache Instance { get; } = new CategoryTypeRefDataCache();

        private CategoryTypeRefDataCache() : base(EntityCaches.CategoryTypeRefDataCache.Instance)
        {
        }

        /// <summary>
        /// The model gets the entity's own LocalizedText objects, not copies, so changing their
        /// Values changes the cached entity too.
        /// </summary>
        protected override CategoryTypeRefDataModel Map(CategoryTypeRefData entity)
        {
            CategoryTypeRefDataModel model = base.Map(entity);
            model.Scope = entity.Scope;
            model.Name = entity.Name;
            return model;
        }
    }
}
