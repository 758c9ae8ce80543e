/*
 * Builds a range label such as "(10.00~297.00 mm)" from an ISizeToRangeDataVM for one-way display
 * binding. Convert reads the minimum, maximum, unit name and IsMM flag as strings through
 * StringValidation, picks a unit suffix, converts micron values to millimetres or inches, and
 * fills the three placeholders of the format string. The suffix comes from the localized mm or
 * inch name when IsDisplayMM is set and from UintToSymbol otherwise. Any other bound value, or a
 * missing minimum, maximum or format, yields an empty string.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Namespaces;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.Collections.Generic;
using Windows.UI.ViewManagement;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class SizeToRangeString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string str = string.Empty;
            string minStr = string.Empty;
            string maxStr = string.Empty;
            string unitType = string.Empty;
            bool isMM = true;

            // The converter parameter, if present, replaces the default format, and it must use
            // {0} for the minimum, {1} for the maximum and {2} for the unit suffix.
            string showFormat = parameter != null ? StringValidation(parameter) : "({0}~{1}{2})";
            List<string> dataList = new List<string>();

            if (value is ISizeToRangeDataVM sizeToRange)
            {
                dataList.Add(StringValidation(sizeToRange.MinValue));
                dataList.Add(StringValidation(sizeToRange.MaxValue));
                dataList.Add(StringValidation(sizeToRange.UnitType));
                dataList.Add(StringValidation(sizeToRange.IsMM));

                if (dataList.Count > 1)
                {
                    minStr = dataList[0];
                    maxStr = dataList[1];

                    //For ListView DataContext will change another type object
                    if (dataList.Count > 3)
                    {
                        // Flag text that fails to parse sets isMM to false, so micron values are
                        // then shown in inches.
                        bool.TryParse(dataList[3], out isMM);
                    }
                    else if (!VAccessToMVM.StringWrapper.IsNullOrEmpty(dataList[2]))
                    {
                        unitType = UintToSymbol(dataList[2]);
                    }
                }

                if (VAccessToMVM.StringWrapper.IsNullOrEmpty(showFormat) || VAccessToMVM.StringWrapper.IsNullOrEmpty(minStr) || VAccessToMVM.StringWrapper.IsNullOrEmpty(maxStr))
                {
                    return string.Empty;
                }
                else
                {
                    if (dataList.Count > 3)
                    {
                        //Scalling page not pass IsMM
                        if (sizeToRange.IsDisplayMM)
                        {
                            unitType = " ";
                            // The leading space separates the number from the unit in the default
                            // format, giving "(10.00~297.00 mm)" rather than "(10.00~297.00mm)".
                            unitType += isMM ? VAccessToMVM.GpdStringDictionary.GetString(PSNS.Ns0000.IDS_MM.LocalName) : VAccessToMVM.GpdStringDictionary.GetString(PSNS.Ns0000.IDS_INCH.LocalName);

                            //For CA
                            if (VAccessToMVM.StringWrapper.Equals(unitType, " IDS_MM", StringComparison.CurrentCulture))
                            {
                                unitType = " mm";
                            }
                        }
                        else if (!VAccessToMVM.StringWrapper.IsNullOrEmpty(dataList[2]))
                        {
                            unitType = UintToSymbol(dataList[2]);
                        }
                    }

                    if (!VAccessToMVM.StringWrapper.IsNullOrEmpty(dataList[2]))
                    {
                        // The unit is lowercased and then title-cased before the enum parse, so
                        // "MICRONS" and "microns" both match.
                        string unit = VAccessToMVM.CultureInfoWrapper.ToTitleCase(VAccessToMVM.StringWrapper.ToLower(dataList[2]));
                        // Only micron units are rescaled: a minimum of 10000 and a maximum of
                        // 297000 become 10.00 and 297.00 when isMM is true, or 10/25.4 and
                        // 297/25.4 rounded to 0.39 and 11.69 when it is false.
                        if (VAccessToMVM.EnumExtension.ParseEnum<PropertyUnitType>(unit, true) == PropertyUnitType.Microns)
                        {
                            double inch = VAccessToMVM.DoubleWrapper.Parse(minStr) / 1000d;

                            // Rounding sends midpoints to the even digit, so 0.125 becomes 0.12;
                            // whatever their names, the first variable holds the converted minimum
                            // and the second holds the converted maximum.
                            inch = isMM ? VAccessToMVM.MathWrapper.Round(inch, 2, MidpointRounding.ToEven) : VAccessToMVM.MathWrapper.Round(inch / 25.4 * 100 / 100, 2, MidpointRounding.ToEven);

                            double mm = VAccessToMVM.DoubleWrapper.Parse(maxStr) / 1000d;

                            mm = isMM ? VAccessToMVM.MathWrapper.Round(mm, 2, MidpointRounding.ToEven) : VAccessToMVM.MathWrapper.Round(mm / 25.4 * 100 / 100, 2, MidpointRounding.ToEven);

                            minStr = inch.ToString("0.00");
                            maxStr = mm.ToString("0.00");
                        }
                    }

                    str = VAccessToMVM.StringWrapper.Format(showFormat, minStr, maxStr, unitType);
                }
            }

            // Still empty here when the bound value is not an ISizeToRangeDataVM.
            return str;
        }

        /// <summary>
        /// Throws, so this converter supports only one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps null and DependencyProperty.UnsetValue, which bindings pass when no value is
        /// available, to an empty string, and otherwise returns the object's text.
        /// </summary>
        public string StringValidation(object item)
        {
            if (item != null && item != DependencyProperty.UnsetValue)
            {
                //For ViewMediaSize Custom, ex: |maxmediaminsize--|
                return VAccessToMVM.StringWrapper.IsNullOrEmpty(item.ToString()) ? string.Empty : item.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the display symbol for percent, degrees or points after normalising the letter
        /// case of the unit name, and returns an empty symbol for any other unit.
        /// </summary>
        private string UintToSymbol(string unit)
        {
            string symbol = string.Empty;
            string unitType = VAccessToMVM.CultureInfoWrapper.ToTitleCase(VAccessToMVM.StringWrapper.ToLower(unit));
            switch (VAccessToMVM.EnumExtension.ParseEnum<PropertyUnitType>(unitType, true))
            {
                case PropertyUnitType.Percent:
                    symbol = "%";
                    break;

                case PropertyUnitType.Degrees:
                    symbol = "°";
                    break;

                case PropertyUnitType.Points:
                    symbol = "pt";
                    break;
            }

            return symbol;
        }
    }
}
