/*
 * Shows the bound value unchanged when it has text, and otherwise shows the localized On or Off
 * label chosen by the converter parameter.
 */
using System;
using Microsoft.UI.Xaml.Data;
using IXVEVO.PSA.PrintSchema.Namespaces;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class ToggleValueToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (VAccessToMVM.StringWrapper.IsNullOrWhiteSpace(value?.ToString()))
            {
                // The parameter must be "True" or "False" in any letter case, because bool.Parse
                // throws on null or any other text.
                if (bool.Parse(parameter as string))
                {
                    return VAccessToMVM.GpdStringDictionary.GetString(PSNS.Ns0000.IDS_ON.LocalName);
                }
                else
                {
                    return VAccessToMVM.GpdStringDictionary.GetString(PSNS.Ns0000.IDS_OFF.LocalName);
                }
            }

            // Non-blank values are returned as the original object, not as a string.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
