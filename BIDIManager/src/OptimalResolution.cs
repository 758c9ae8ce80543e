/*
 * Named resolution values, each member's integer equal to its number.
 */
namespace BIDIManager
{
    public enum OptimalResolution
    {
        e150 = 150,
        e300 = 300,
        e600 = 600,
        e1200 = 1200
    }
}
