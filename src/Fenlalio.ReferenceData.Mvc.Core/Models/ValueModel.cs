/*
 * Wraps one string so model fields are read as .Value.
 */
namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class ValueModel
    {
        public string Value { get; set; }
    }
}
