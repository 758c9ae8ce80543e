/*
 * Declares two attached ImageSource properties, ImageOn and ImageOff, which can be set on any
 * DependencyObject through the static Get and Set pairs. Both default to null and have no change
 * callback, so they only store images for a template or binding to read.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public class ImageCheckBox
    {
    #region Attached properties

        /// <summary>
        /// The owner is this plain class, so XAML sets the property as ImageCheckBox.ImageOn on
        /// another element.
        /// </summary>
        public static readonly DependencyProperty ImageOnProperty = DependencyProperty.RegisterAttached(
            "ImageOn",
            typeof(ImageSource),
            typeof(ImageCheckBox),
            new PropertyMetadata(null));

        public static readonly DependencyProperty ImageOffProperty = DependencyProperty.RegisterAttached(
            "ImageOff",
            typeof(ImageSource),
            typeof(ImageCheckBox),
            new PropertyMetadata(null));

        public static ImageSource GetImageOn(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageOnProperty);
        }

        public static ImageSource GetImageOff(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageOffProperty);
        }

        public static void SetImageOn(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageOnProperty, value);
        }

        public static void SetImageOff(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageOffProperty, value);
        }

        #endregion
    }
}
