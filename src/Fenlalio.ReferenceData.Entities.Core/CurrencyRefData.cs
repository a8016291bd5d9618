/*
 * Currency row with only the shared fields.
 */
namespace Fenlalio.ReferenceData.Entities.Core
{
    public class CurrencyRefData : RefData
    {
    }
}
