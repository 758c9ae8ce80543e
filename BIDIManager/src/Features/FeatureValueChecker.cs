/*
 * Checks that an IPP attribute value is present and of the expected kind. Otherwise it throws an
 * ArgumentException naming the property, the expected kind and the actual kind. Callers in these
 * features either let that exception propagate or catch and log it.
 */
using BIDIManager.Interfaces;
using System;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class FeatureValueChecker : IFeatureValueChecker
    {
        public void CheckValueType(IppAttributeValue value, IppAttributeValueKind expectedKind, string propertyName)
        {
            if (value == null)
            {
                throw new ArgumentException($" Error parsing {propertyName} : Expected {expectedKind} but got null");
            }

            if (value.Kind != expectedKind)
            {
                throw new ArgumentException($" Error parsing {propertyName} : Expected {expectedKind} but got {value.Kind}");
            }
        }
    }
}
