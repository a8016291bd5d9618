/*
 * Currency view model with only the shared fields.
 */
namespace Fenlalio.ReferenceData.Mvc.Core.Models
{
    public class CurrencyRefDataModel : RefDataModel
    {
    }
}
