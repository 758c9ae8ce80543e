/*
 * Printer families the code tells apart. NONE is the first value, so it is also the default of an
 * unset field.
 */
namespace IccSyncCommon.Models
{
    public enum DeviceModel
    {
        NONE,
        Atlas,
        Dune
    }
}
