using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    /// <summary>
    /// Inverse of the true-to-Visible mapping. It throws on a wrong source or target type instead
    /// of falling back to a default.
    /// </summary>
    public class OppositeBooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Summary  :  Converts a boolean value to a visibility value.
        /// Parameters : 
        /// value : Type of value that implements interface IValueConverter
        /// targetType : Visible or Collapsed
        /// parameter : passed value which is optional
        /// CultureInfo : Used to get culture information.
        /// Returns :  Returns Visible if the value is false or Collapsed if the value is true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!((value is bool) || (value is bool?)))
                throw new InvalidCastException("Conversion source type: bool");

            if (targetType == typeof(Visibility))
            {
                return ((bool)value == true) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }
        }

        /// <summary>
        /// Summary  :  Converts a visibility to a boolean value. 
        /// Parameters : 
        /// value : Type of value that implements interface IValueConverter
        /// targetType : Boolean
        /// parameter : passed value which is optional
        /// CultureInfo : Used to get culture information.
        /// Returns :  Returns true or false depending on visiblity.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Visibility))
                throw new InvalidCastException("Conversion source type: Visibility");

            if (targetType == typeof(bool))
            {
                // Hidden as well as Collapsed map back to true, because any state other than
                // Visible counts as true.
                return ((Visibility)value != Visibility.Visible);
            }
            else
            {
                throw new InvalidCastException("Conversion target type is bool.");
            }
        }
    }

    // Used to check isChecked and isEnabled so simultaneously
    public class BooleanToVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Summary  :  Converts a boolean value to a visibility value.
        /// Parameters : 
        /// value : Type of value that implements interface IValueConverter
        /// targetType : Visible or Collapsed
        /// parameter : passed value which is optional
        /// CultureInfo : Used to get culture information.
        /// Returns :  Returns Visible if the value is true or Collapsed if the value is false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!((value is bool) || (value is bool?)))
                throw new InvalidCastException("Conversion source type: bool");

            if (targetType == typeof(Visibility))
            {
                return ((bool)value == true) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }
        }

        /// <summary>
        /// Takes three bindings in the order checked, header, enabled, or two bindings in the order
        /// checked, header. The order of the bindings matters.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // While any binding has not resolved yet, UnsetValue is passed on so WPF uses its
            // fallback instead of failing a cast.
            if (values.Any(x => x == DependencyProperty.UnsetValue))
            {
                return DependencyProperty.UnsetValue;
            }

            if (values.Count() == 2)
            {
                return this.ConvertTwoValues(values, targetType, parameter, culture);
            }

            // These casts run before the type-check loop below. A non-bool in the first three
            // slots throws from the cast, not with the loop's message.
            bool checkIsChecked = (bool)values[0];
            bool checkIsHeader = (bool)values[1];
            bool checkIsEnabled = (bool)values[2];
            bool showDownloadText = false;

            foreach (var item in values)
            {
                if (!((item is bool) || (item is bool?)))
                    throw new InvalidCastException("Conversion source type: bool");
            }

            // With three values the element is Visible only when the item is not a header, not
            // enabled and not checked.
            showDownloadText = !checkIsHeader && !checkIsEnabled && !checkIsChecked;

            if (targetType == typeof(Visibility))
            {
                return (showDownloadText == true) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }
        }

        public object ConvertTwoValues(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Any(x => x == DependencyProperty.UnsetValue))
            {
                return DependencyProperty.UnsetValue;
            }

            bool checkIsChecked = (bool)values[0];
            bool checkIsHeader = (bool)values[1];
            bool showDownloadText = false;

            foreach (var item in values)
            {
                if (!((item is bool) || (item is bool?)))
                    throw new InvalidCastException("Conversion source type: bool");
            }

            // With two values the element is Visible only for a checked item that is not a header.
            showDownloadText = !checkIsHeader && checkIsChecked;

            if (targetType == typeof(Visibility))
            {
                return (showDownloadText == true) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }
        }

        /// <summary>
        /// Summary  :  Converts a visibility to a boolean value. 
        /// Parameters : 
        /// value : Type of value that implements interface IValueConverter
        /// targetType : Boolean
        /// parameter : passed value which is optional
        /// CultureInfo : Used to get culture information.
        /// Returns :  Returns true or false depending on visiblity.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Visibility))
                throw new InvalidCastException("Conversion source type: Visibility");

            if (targetType == typeof(bool))
            {
                // Only Visible maps back to true, and Hidden and Collapsed both map to false.
                return ((Visibility)value == Visibility.Visible);
            }
            else
            {
                throw new InvalidCastException("Conversion target type is bool.");
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Maps false to a dimmed opacity of 0.4. Bad input is logged and shown at full opacity 1
    /// instead of throwing.
    /// </summary>
    public class BooleanToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double converterOpacityValue = 1;
            if (!((value is bool) || (value is bool?)))
            {
                converterOpacityValue = 1;
                HPDIntegratedInstallerLogger.Logger.Error("BooleanToOpacityConverter: Failed conversion to a Boolean type.");
                return converterOpacityValue;
            }

            if (targetType == typeof(double))
            {
                converterOpacityValue = ((bool)value == true) ? 1 : 0.4;
            }
            else
            {
                converterOpacityValue = 1;
                HPDIntegratedInstallerLogger.Logger.Error("BooleanToOpacityConverter: Failed conversion to Double target type.");
            }
            return converterOpacityValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
