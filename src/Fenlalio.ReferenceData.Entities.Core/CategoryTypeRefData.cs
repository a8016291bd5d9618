/*
 * Category type row whose Scope and Name start empty so the file reader can fill them per culture.
 */
using Fenlalio.CommonLibrary.Common.Utils;

namespace Fenlalio.ReferenceData.Entities.Core
{
    public class CategoryTypeRefData : RefData
    {
        public LocalizedText Scope { get; } = new LocalizedText();

        public LocalizedText Name { get; } = new LocalizedText();
    }
}
