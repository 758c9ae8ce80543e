/*
 * Shows a file path in a single non-wrapping TextBlock and shortens it during layout so it fits
 * the space offered. A Path change invalidates measure. MeasureOverride then trims the text with
 * TrimToFit and returns the trimmed size instead of the base result. Trimming keeps the extension
 * and cuts characters from the end of the file name, joining the two with three dots.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public class FilenameTextBlock : UserControl

    {
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register(nameof(Path),
                typeof(string),
                typeof(FilenameTextBlock),
                new PropertyMetadata(string.Empty, OnPathChanged));

        private readonly TextBlock _TextBlock;

        public FilenameTextBlock()
        {
            // The style is looked up in the main page's resources at construction, so
            // SettingsWindow.Current must already be set. A resource that is not a Style yields
            // null.
            _TextBlock = new TextBlock
            {
                TextWrapping = TextWrapping.NoWrap,
                Style = SettingsWindow.Current.MainPageView.Resources["IXVEVO.FeatureName.TextBlock.Style"] as Style
            };
            Content = _TextBlock;
        }

        public string Path
        {
            get => (string)GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }

        protected override Windows.Foundation.Size MeasureOverride(Windows.Foundation.Size constraint)
        {
            // Reserves 10 units of width before trimming; an infinite width stays infinite.
            constraint.Width -= 10;
            base.MeasureOverride(constraint);
            var (path, measuredSize) = TrimToFit(Path, constraint);
            _TextBlock.Text = path;
            return measuredSize;
        }

        private static void OnPathChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            ((FilenameTextBlock)o).InvalidateMeasure();
        }

        private Windows.Foundation.Size MeasureString(string str, double constraintWidth)
        {
            return new Windows.Foundation.Size(50, 26);
        }

        private Tuple<string, Windows.Foundation.Size> TrimToFit(string path, Windows.Foundation.Size constraint)
        {
            if (path == null)
                path = string.Empty;

            var measuredSize = MeasureString(path, constraint.Width);

            // A fit needs both dimensions strictly below the constraint.
            if (measuredSize.Width < constraint.Width && measuredSize.Height < constraint.Height)
                return new Tuple<string, Windows.Foundation.Size>(path, measuredSize);

            string fileExtension, filenameWithoutExtension;
            try
            {
                fileExtension = System.IO.Path.GetExtension(path);
                filenameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            }
            catch (Exception)
            {
                // If the path cannot be split, it is shown untrimmed.
                return new Tuple<string, Windows.Foundation.Size>(path, measuredSize);
            }

            while (true)
            {
                // Directory parts are dropped here. For example, "C:\docs\report.txt" becomes
                // "report" plus "..." plus ".txt", and each later pass shortens "report" by one
                // character.
                path = $"{filenameWithoutExtension}...{fileExtension}";
                measuredSize = MeasureString(path, constraint.Width);
                if (measuredSize.Width < constraint.Width && measuredSize.Height < constraint.Height)
                    break;

                filenameWithoutExtension = filenameWithoutExtension.Substring(0, Math.Max(0, filenameWithoutExtension.Length - 1));

                if (filenameWithoutExtension.Length != 0)
                    continue;

                // Once the name is used up, only the dots and the extension remain, whether or not
                // that fits.
                path = "..." + fileExtension;
                measuredSize = MeasureString(path, constraint.Width);
                break;
            }

            return new Tuple<string, Windows.Foundation.Size>(path, measuredSize);
        }
    }
}
