/*
 * Fields shared by every table row: Code, Version and Norm form the cache key, and Description
 * starts empty for the reader to fill per culture.
 */
using Fenlalio.CommonLibrary.Common.Utils;

namespace Fenlalio.ReferenceData.Entities.Core
{
    public class RefData
    {
        public string Code { get; set; }

        public string Version { get; set; }

        public string Norm { get; set; }

        public LocalizedText Description { get; } = new LocalizedText();
    }
}
