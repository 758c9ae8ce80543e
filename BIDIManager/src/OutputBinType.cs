/*
 * Output bin codes as integers. OutputBin casts each bin name code to this enum and uses the
 * member name as a map key, so renaming a member changes which map entries match.
 */
namespace BIDIManager
{
    internal enum OutputBinType
    {
        eNone = 1,
        eStandard = 2,
        eEngineOptionalOutputBin1 = 3,
        eFaceUp = 4,
        eOutputBin1 = 5,
        eOutputBin2 = 6,
        eOutputBin3 = 7,
        eOutputBin4 = 8,
        eOutputBin5 = 9,
        eOutputBin6 = 10,
        eOutputBin7 = 11,
        eOutputBin8 = 12,
        eStacker = 13,
        eCollator = 14,
        eJobSeparator = 15,
        eBasket = 16,
        eFolder = 17,
        eHighCapacityStacker = 18,
        eRearStacker = 19,
        eGenericAccessory = 20,
        eLFPStacker = 21
    }
}
