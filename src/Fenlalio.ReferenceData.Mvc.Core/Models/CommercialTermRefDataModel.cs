/*
 * Commercial term view model with only the shared fields.
 */
namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class CommercialTermRefDataModel : RefDataModel
    {
    }
}
