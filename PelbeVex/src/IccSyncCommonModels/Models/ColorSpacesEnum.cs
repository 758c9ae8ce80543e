/*
 * Color spaces of a profile. The names and order match the service's ColorSpacesEnum, and
 * UNDEFINED is the default value.
 */
namespace IccSyncCommonModels.Models
{
    public enum ColorSpacesEnum
    {
        UNDEFINED,
        PRINTER_CMYK,
        PRINTER_RGB,
    }
}
