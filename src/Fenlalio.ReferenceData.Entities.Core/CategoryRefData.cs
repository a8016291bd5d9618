/*
 * Category row; a null ParentCode marks a root.
 */
namespace Fenlalio.ReferenceData.Entities.Core
{
    public class CategoryRefData : RefData
    {
        public string ParentCode { get; set; }
    }
}
