/*
 * Named print quality modes with integer codes one through seven.
 */
namespace BIDIManager
{
    public enum PQMode
    {
        cDraft = 1,
        cNormal = 2,
        cBest = 3,
        cMarvelous = 4,
        cEconomode = 5,
        cFastNormal = 6,
        cDepleted = 7
    }
}
