/*
 * View model fields every mapper fills: code, version and norm are wrapped in ValueModel, and
 * Description is shared with the entity.
 */
using Fenlalio.CommonLibrary.Common.Utils;

namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class RefDataModel
    {
        public ValueModel Code { get; set; }

        public ValueModel Version { get; set; }

        public ValueModel Norm { get; set; }

        public LocalizedText Description { get; set; }
    }
}
