/*
 * Category view model; TreeLevel is set only by the category search and stays 0 from other
 * lookups.
 */
namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class CategoryRefDataModel : RefDataModel
    {
        public int TreeLevel { get; set; }
    }
}
