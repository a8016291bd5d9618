/*
 * Time zone row with only the shared fields.
 */
namespace Fenlalio.ReferenceData.Entities.Core
{
    public class TimeZoneRefData : RefData
    {
    }
}
