/*
 * Turns a string key into display text through the GPD string dictionary. The bound value is used
 * as the key when it has text, and the converter parameter is used otherwise. When a parameter
 * lookup returns one of four raw IDS_ keys, that key is replaced with fixed English text.
 */
using System;
using Microsoft.UI.Xaml.Data;
using IXVEVO.PSA.PrintSchema.Namespaces;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class StringToGPDStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string? stringValue = value as string;
            string? strName = parameter as string;
            string idString = string.Empty;
            // True when the accessor singleton, its StringWrapper or its dictionary is null, and
            // lookups are then skipped.
            bool noFind = VAccessToMVM?.StringWrapper == null || VAccessToMVM?.GpdStringDictionary == null;

            if (noFind)
            {
                // Without the dictionary the input passes through unchanged: the value itself,
                // else the parameter, else an empty string.
                return value ?? strName ?? idString;
            }
            else
            {
                if (!VAccessToMVM.StringWrapper.IsNullOrWhiteSpace(stringValue))
                {
                    idString = VAccessToMVM.GpdStringDictionary.GetString(stringValue);
                }
                else
                {
                    if (!VAccessToMVM.StringWrapper.IsNullOrWhiteSpace(strName))
                    {
                        idString = VAccessToMVM.GpdStringDictionary.GetString(strName);

                        // These cases match only when GetString returned the key name instead of
                        // text; for example, "IDS_OFF" becomes "Off".
                        switch (idString)
                        {
                            case "IDS_PRESET":
                                //coreProject IDS_PRESET resource is ""
                                idString = "Preset";
                                break;

                            case "IDS_OFF":
                                idString = "Off";
                                break;

                            case "IDS_ON":
                                idString = "On";
                                break;
                            case "IDS_PREVIEW_SUMMARY":
                                idString = "Preview Summary";
                                break;
                        }
                    }
                    else
                    {
                        // A value and a parameter that both lack text give an empty string.
                        idString = string.Empty;
                    }
                }

                return idString;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
