/*
 * Job storage options numbered from zero in declaration order.
 */
namespace BIDIManager.Templates
{
    public enum JobStorageMode
    {
        Store = 0,
        PINtoPrint = 1,
        Encryption = 2,
        Delete = 3
    }
}
