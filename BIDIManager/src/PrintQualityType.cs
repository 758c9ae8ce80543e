/*
 * Print quality codes whose values equal the DefinedInIPP members of DisplayString.
 */
namespace BIDIManager
{
    public enum PrintQualityType
    {
        draft = 3,
        normal = 4,
        high = 5,
        max = 10,
        economode = 11
    }
}
