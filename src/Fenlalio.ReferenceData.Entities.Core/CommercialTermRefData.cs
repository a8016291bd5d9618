/*
 * Commercial term row with only the shared fields.
 */
namespace Fenlalio.ReferenceData.Entities.Core
{
    public class CommercialTermRefData : RefData
    {
    }
}
