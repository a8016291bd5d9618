/*
 * Holds one text per culture and reads it back by exact culture match, returning null when that
 * culture has no entry.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Fenlalio.CommonLibrary.Common.Utils
{
    public class LocalizedText
    {
        public IDictionary<CultureInfo, string> Values { get; } = new Dictionary<CultureInfo, string>();

        public string Value
        {
            // There is no fallback to a parent culture: under en-US, a text stored only for en
            // gives null.
            get { return GetValueFromCulture(CultureInfo.CurrentCulture.Name); }
        }

        public string GetValueFromCulture(string cultureName)
        {
            return Values.TryGetValue(CultureInfo.GetCultureInfo(cultureName), out string text) ? text : null;
        }
    }
}
