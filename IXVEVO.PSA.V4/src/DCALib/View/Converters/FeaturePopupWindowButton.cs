/*
 * Picks a button Style from a boolean. On every conversion it reads a theme XAML file from the
 * package install folder, parses the file into a ResourceDictionary, and looks up the positive
 * style for true or the negative style for false.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using System;
using System.IO;
using Windows.ApplicationModel;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class FeaturePopupWindowButton : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string culture)
        {
            Style buttonStyle = null;
            string buttonStyleFile;
            ResourceDictionary buttonResourceDict;

            try
            {
                buttonStyleFile = System.IO.Path.Combine(
                    Package.Current.InstalledLocation.Path,
                    "IXVEVO.PSA.V4.DCALib\\Asset\\Theme\\IXVEVO.Theme.Control.Button.xaml");
                using (StreamReader sr = new StreamReader(buttonStyleFile))
                { 
                    buttonResourceDict = (ResourceDictionary)XamlReader.Load(sr.ReadToEnd());

                    // The unchecked cast throws for null or a non-boolean value, and the catch
                    // below then leaves the result null.
                    string styleKey = (bool)value ? "IXVEVO.Positive.Button.Style" : "IXVEVO.Negative.Button.Style";

                    buttonStyle = buttonResourceDict[styleKey] as Style;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing file or malformed XAML are only written to the console,
                // and null is returned.
                Console.WriteLine(ex);
            }

            return buttonStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string culture)
        {
            throw new NotImplementedException();
        }
    }
}
