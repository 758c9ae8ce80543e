/*
 * Alignment choices left, center, right and auto, numbered from zero.
 */
namespace BIDIManager.Templates
{
    public enum AlignmentMode
    {
        left = 0,
        center = 1,
        right = 2,
        auto = 3
    }
}
