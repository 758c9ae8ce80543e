/*
 * Contract for checking that an IPP attribute value has the expected kind before it is read.
 */
using Windows.Devices.Printers;

namespace BIDIManager.Interfaces
{
    public interface IFeatureValueChecker
    {
        void CheckValueType(IppAttributeValue value, IppAttributeValueKind expectedKind, string propertyName);
    }
}
