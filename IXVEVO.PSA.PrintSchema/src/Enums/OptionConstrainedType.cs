/*
 * Lists six constraint sources, from None through Job, each carrying a camel-case Description
 * string such as printTicketSettings; declaration order fixes the integer values.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum OptionConstrainedType
    {
        [Description("none")]
        None,
        [Description("printTicketSettings")]
        PrintTicketSettings,
        [Description("deviceSettings")]
        DeviceSettings,
        [Description("adminSettings")]
        AdminSettings,
        [Description("application")]
        Application,
        [Description("job")]
        Job,
    }
}
