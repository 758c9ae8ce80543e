/*
 * Turns bound data into display values for the installer's windows: a phrase listing component
 * titles, a non-negative sum of numbers and an icon path for a message type. Each converter works
 * alone and keeps no state, so call order does not matter, and none of them can convert back.
 */
using System;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    public class ComponentTitlesToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Length == 0)
                return string.Empty;

            List<string> str = new List<string>();

            foreach (object item in values)
            {
                if (item != null)
                {
                    // Any value that is not a sequence of InstallConfigurationBase is skipped, so
                    // several bound collections can be passed and their titles are pooled.
                    if (item is IEnumerable<InstallConfigurationBase> configItems)
                        str.AddRange(configItems.Select(c => c.Title));
                }
            }

            // Duplicate titles from overlapping collections are collapsed before counting, so the
            // same component is named only once.
            var distinctComponents = str.Distinct().ToList();
            if (distinctComponents.Count == 0)
            {
                return string.Empty;
            }
            else if (distinctComponents.Count == 1)
            {
                // Every non-empty result starts with a space, so it can be appended straight after
                // preceding text.
                return " " + distinctComponents[0];
            }
            else if (distinctComponents.Count == 2)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, " {0} and {1}", distinctComponents[0], distinctComponents[1]);
            }
            else
            {
                // With three or more titles, for example A, B and C, this gives "A, B" and the
                // result is " A, B, and C".
                var allButLast = string.Join(", ", distinctComponents.Take(distinctComponents.Count - 1));
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, " {0}, and {1}", allButLast, distinctComponents.Last()); ;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class SumValuesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double totalSum = 0;
            double paramValue = 0;

            if (values != null)
            {
                foreach (object item in values)
                {
                    // A non-double item resets the total and stops the loop; the parameter may
                    // still be subtracted afterwards, but the clamp below then returns 0.
                    if (!(item is double) && !(item is double?))
                    {
                        totalSum = 0;
                        HPDIntegratedInstallerLogger.Logger.Error("SumValuesConverter: Failed conversion to Double value type.");
                        break;
                    }

                    // If the target type is not double, the total is reset on every item, so the
                    // sum stays 0.
                    if (targetType == typeof(double))
                    {
                        totalSum += (double)item;
                    }
                    else
                    {
                        totalSum = 0;
                        HPDIntegratedInstallerLogger.Logger.Error("SumValuesConverter: Failed conversion to Double target type.");
                    }
                }
                // The parameter is subtracted once from the whole sum, not from each value; for
                // example, values 120 and 80 with parameter "50" give 150.
                if (parameter != null)
                {
                    if (Double.TryParse(parameter.ToString(), out paramValue) && targetType == typeof(double))
                    {
                        totalSum -= paramValue;
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("SumValuesConverter: Failed conversion to Double parameter type.");
                    }
                }
            }

            // Negative results are clamped to 0, so a parameter larger than the sum yields 0; null
            // values also give 0 and ignore the parameter.
            return totalSum > 0 ? totalSum : 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class MessageBoxTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strImagePath = "/Resources/Images/Notifications/";
            string strImageName = "notification_inlineicon.png";

            // Null, a value of another type, or an unlisted enum value keeps the default
            // notification icon.
            if (value != null && value is HPDIIMessageBoxType)
            {
                switch ((HPDIIMessageBoxType)value)
                {
                    case HPDIIMessageBoxType.Error:
                        strImageName = "error_inlineicon.png";
                        break;
                    case HPDIIMessageBoxType.Warning:
                        strImageName = "warning_inlineicon.png";
                        break;
                    case HPDIIMessageBoxType.Info:
                        strImageName = "notification_inlineicon.png";
                        break;
                    default:
                        break;
                }
            }
            return $"{strImagePath}{strImageName}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
