/*
 * Shows a two-step carousel. The constructor loads both step images from the app's resource map.
 * One handler swaps which image is visible, toggles the Previous and Next buttons and recolors the
 * arrow glyphs. The two button handlers reuse that handler by passing the image whose step is
 * being left.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using System;
using ClickDownloader.Strings;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel.Resources.Core;

namespace ClickDownloader.View.Controls
{
    public sealed partial class CarouselControl : UserControl
    {
        /// <summary>
        /// Each text property returns the matching localized resource string on every read.
        /// </summary>
        public string CarouselTitle => Strings.Resources.STR_CAROUSEL_TITLE;
        public string TitleHeader => Strings.Resources.STR_TITLE_HEADER;
        public string ExperienceSubtext => Strings.Resources.STR_CAROUSEL_EXPERIENCE_SUB_TEXT;
        public string ExperienceSubtextNote => Strings.Resources.STR_CAROUSEL_EXPERIENCE_SUB_TEXT_NOTE ;

        public CarouselControl()
        {
            this.InitializeComponent();
            // Each load blocks the calling thread until its stream is ready, so both images are
            // set before the constructor returns.
            Step1Image.Source = GetBitmapImage(@"Files/ClickDownloader/Properties/Resources/1.png");
            Step2Image.Source = GetBitmapImage(@"Files/ClickDownloader/Properties/Resources/2.png");
        }

        private BitmapImage GetBitmapImage(string resourceName)
        {
            // The name is looked up in the main resource map and read as a stream; Wait blocks
            // until it opens, and a failure surfaces as an AggregateException.
            var streamTask = ResourceManager.Current.MainResourceMap.GetValue(resourceName)
                .GetValueAsStreamAsync().AsTask();
            streamTask.Wait();
            var firstImageStream = streamTask.Result;
            // The using block disposes the stream when the method returns, after SetSource has
            // been given it.
            using (firstImageStream)
            {
                var result = new BitmapImage();
                result.SetSource(firstImageStream);
                return result;
            }
        }

        private void MediaElement_OnMediaEnded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Senders that are not an Image change nothing.
            if (sender is Image)
            {
                // Step1Image leads to step 2; any other image leads back to step 1, so the two
                // branches mirror each other.
                if ((sender as Image).Equals(Step1Image))
                {
                    PreviousButton.IsEnabled = true;
                    NextButton.IsEnabled = false;
                    Step1Image.Visibility = Visibility.Collapsed;
                    Step2Image.Visibility = Visibility.Visible;
                    LeftArrowGlyph.Fill = BlueButtonBrush;
                    RightArrowGlyph.Fill = GrayButtonBrush;
                }
                else
                {
                    PreviousButton.IsEnabled = false;
                    NextButton.IsEnabled = true;
                    Step2Image.Visibility = Visibility.Collapsed;
                    Step1Image.Visibility = Visibility.Visible;
                    RightArrowGlyph.Fill = BlueButtonBrush;
                    LeftArrowGlyph.Fill = GrayButtonBrush;

                }
            }
        }

        /// <summary>
        /// Previous passes Step2Image, which takes the else branch and shows step 1; Next passes
        /// Step1Image and shows step 2. The event args are not read, so null is passed.
        /// </summary>
        private void PreviousButton_OnClick(object sender, Microsoft.UI.Xaml.RoutedEventArgs e) 
            => MediaElement_OnMediaEnded(Step2Image, null);

        private void NextButton_OnClick(object sender, Microsoft.UI.Xaml.RoutedEventArgs e) 
            => MediaElement_OnMediaEnded(Step1Image, null);
    }
}
