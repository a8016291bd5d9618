/*
 * Category type view model whose Scope and Name are the entity's own LocalizedText objects.
 */
using Fenlalio.CommonLibrary.Common.Utils;

namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class CategoryTypeRefDataModel : RefDataModel
    {
        public LocalizedText Scope { get; set; }

        public LocalizedText Name { get; set; }
    }
}
