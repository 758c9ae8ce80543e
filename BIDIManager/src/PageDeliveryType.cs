/*
 * Page delivery codes, whose member names OutputBin uses as delivery map keys.
 */
namespace BIDIManager
{
    internal enum PageDeliveryType
    {
        eFaceUp = 1,
        eFaceDown = 2,
        eFaceUpOrFaceDown = 3
    }
}
