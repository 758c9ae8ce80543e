/*
 * Drives a color adjustments popup that previews lightness and per-channel red, green and blue
 * changes on a sample image. The constructor loads an original bitmap and a modified bitmap,
 * either from a packaged asset or from a bitmap the caller supplies. Each slider set rebuilds the
 * modified image from the original pixels through per-channel lookup tables. It then checks
 * whether the resulting option name already exists among the component's items and enables or
 * disables the popup's positive command to match. Reset returns all four sliders to zero, which
 * reruns that work once per slider.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI.Xaml.Media.Imaging;
using PelbeVex.Wrappers.Interfaces;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

using RalbeTia;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIColorAdjustmentsPopupVM : FeaturePopupViewModelBase, IUIColorAdjustmentsPopupVM
    {
        private readonly IPSALogger _log;
        private readonly ISimpleComboItemAddableComponentVM _colorAdjustmentsComponent;
        /// <summary>
        /// Looked up and cached on first use in CheckDuplicatedValues; it stays null until the
        /// popup has a positive command.
        /// </summary>
        private IFeaturePopupCommand? _saveCommand;

        private readonly IStringWrapper _string;
        /// <summary>
        /// Localized tooltip shown on the save command while the current slider combination matches
        /// an existing item.
        /// </summary>
        private readonly string _duplicateString;
        
        private WriteableBitmap? _originalImage;
        private WriteableBitmap? _modifiedImage;

        private Int32 _lightnessSliderValue;
        private Int32 _redSliderValue;
        private Int32 _greenSliderValue;
        private Int32 _blueSliderValue;
        private bool _isOptionDuplicated;

        public UIColorAdjustmentsPopupVM(IPSALogger log,
            ISimpleComboItemAddableComponentVM colorAdjustmentsComponent,
            IPopupManager popupManager, 
            IGPDStringDictionary gpdStringDictionary, 
            IStringWrapper s, WriteableBitmap? bitmap = null)
        {
            _log = log;
            _colorAdjustmentsComponent = colorAdjustmentsComponent;
            _string = s;
            
            _Title = gpdStringDictionary.GetString("IDS_PAGECOLORADJUSTMENTS_POPUP_TITLE");
            _duplicateString = gpdStringDictionary.GetString("IDS_PAGECOLORADJUSTMENTS_DUPLICATEDOPTION_TOOLTIP");
            // Starts true, so the option counts as duplicated until a slider set recomputes it.
            _isOptionDuplicated = true;
            // Sliders span -50 to 50 in steps of 1, which SliderValueToMatrixValueConverter maps
            // to gamma values from 0.5 to 2.
            MaxValue = 50;
            MinValue = -50;
            Step = 1;
            // Without a bitmap, loading awaits file access, so the images may still be null when
            // the constructor returns; ApplyGammaCorrection just returns until the original
            // exists.
            LoadBitmaps(bitmap);
        }

        public WriteableBitmap? OriginalImageSource
        {
            get => _originalImage;
            private set
            {
                _originalImage = value;
                OnPropertyChanged(nameof(OriginalImageSource));
            }
        }

        public WriteableBitmap? ModifiedImageSource
        {
            get => _modifiedImage;
            private set
            {
                _modifiedImage = value;
                OnPropertyChanged(nameof(ModifiedImageSource));
            }
        }

        public Int32 LightnessSliderValue
        {
            get => _lightnessSliderValue;
            set
            {
                _lightnessSliderValue = value;
                OnPropertyChanged(nameof(LightnessSliderValue));
                // Recomputes the preview before the duplicate check; the other three slider
                // setters follow the same order.
                ApplyGammaCorrection();
                CheckDuplicatedValues();
            }
        }

        public Int32 RedSliderValue
        {
            get => _redSliderValue;
            set
            {
                _redSliderValue = value;
                OnPropertyChanged(nameof(RedSliderValue));
                ApplyGammaCorrection();
                CheckDuplicatedValues();
            }
        }

        public Int32 GreenSliderValue
        {
            get => _greenSliderValue;
            set
            {
                _greenSliderValue = value;
                OnPropertyChanged(nameof(GreenSliderValue));
                ApplyGammaCorrection();
                CheckDuplicatedValues();
            }
        }

        public Int32 BlueSliderValue
        {
            get => _blueSliderValue;
            set
            {
                _blueSliderValue = value;
                OnPropertyChanged(nameof(BlueSliderValue));
                ApplyGammaCorrection();
                CheckDuplicatedValues();
            }
        }
        public Int32 MaxValue { get; }
        public Int32 MinValue { get; }
        public Int32 Step { get; }
        
        public bool IsOptionDuplicated
        {
            get => _isOptionDuplicated;
            set
            {
                _isOptionDuplicated = value;
                OnPropertyChanged(nameof(IsOptionDuplicated));
            }
        }

        /// <summary>
        /// Each assignment triggers its own recompute and duplicate check, so one reset makes four
        /// passes over the image.
        /// </summary>
        public void Reset()
        {
            LightnessSliderValue = 0;
            RedSliderValue = 0;
            GreenSliderValue = 0;
            BlueSliderValue = 0;
        }

        private async void LoadBitmaps(WriteableBitmap? bitmap)
        {
            try
            {
                if (bitmap == null)
                {
                    // With no bitmap supplied, the packaged sample picture is loaded; the stream
                    // is cloned so that each bitmap is set from its own stream.
                    StorageFile file = await StorageFile.GetFileFromApplicationUriAsync(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/color_slider_sample_pic.png"));
                    using IRandomAccessStream stream = await file.OpenAsync(FileAccessMode.Read);
                    using IRandomAccessStream clonedStream = stream.CloneStream();

                    BitmapDecoder bitmapDecoder = await BitmapDecoder.CreateAsync(stream);
                   
                    WriteableBitmap originalBitmap = new((int)bitmapDecoder.PixelWidth, (int)bitmapDecoder.PixelHeight);
                    WriteableBitmap modifiedBitmap = new((int)bitmapDecoder.PixelWidth, (int)bitmapDecoder.PixelHeight);
                    await originalBitmap.SetSourceAsync(stream);
                    await modifiedBitmap.SetSourceAsync(clonedStream);

                    OriginalImageSource = originalBitmap;
                    ModifiedImageSource = modifiedBitmap;
                }
                else
                {
                    // The supplied bitmap becomes the original as is; the modified bitmap gets a
                    // byte copy of its pixel buffer, so later edits never write to the original.
                    OriginalImageSource = bitmap;
                    
                    WriteableBitmap modifiedBitmap = new(bitmap.PixelWidth, bitmap.PixelHeight);
                    Stream  stream = modifiedBitmap.PixelBuffer.AsStream();
                    try
                    {
                        byte[] pixelData = bitmap.PixelBuffer.ToArray();
                        await stream.WriteAsync(pixelData, 0, pixelData.Length);
                    }
                    finally
                    {
                        await stream.DisposeAsync();
                    }
                 
                    ModifiedImageSource = modifiedBitmap;

                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, and the image properties keep whatever was
                // set before the failure.
                _log.E("Exception loading image", e);
            }
        }

        private async void ApplyGammaCorrection()
        {
            try
            {
                if (_originalImage == null)
                {
                    return;
                }

                // Always starts from the original pixels, so adjustments do not compound across
                // slider changes.
                byte[] originalPixels = new byte[_originalImage.PixelBuffer.Length];
                Stream stream = _originalImage.PixelBuffer.AsStream();
                try
                {
                    await stream.ReadAsync(originalPixels, 0, originalPixels.Length);
                }
                finally
                {
                    await stream.DisposeAsync();
                }

                // Lightness scales every channel's gamma. For example, lightness 50 gives 2 and
                // red -50 gives 0.5, so red ends at 1.0 and is left unchanged.
                float lightnessMatrixValue = SliderValueToMatrixValueConverter(_lightnessSliderValue);
                float redMatrixValue = SliderValueToMatrixValueConverter(_redSliderValue) * lightnessMatrixValue;
                float greenMatrixValue = SliderValueToMatrixValueConverter(_greenSliderValue) * lightnessMatrixValue;
                float blueMatrixValue = SliderValueToMatrixValueConverter(_blueSliderValue) * lightnessMatrixValue;

                int[] redValues = new int[256];
                int[] greenValues = new int[256];
                int[] blueValues= new int[256];

                // Builds 256-entry lookup tables once per run, so each pixel byte needs only an
                // index instead of a power computation.
                for (int i = 0; i < 256; i++)
                {
                    redValues[i] = CalculateGammaCorrection(redMatrixValue, i);
                    greenValues[i] = CalculateGammaCorrection(greenMatrixValue, i);
                    blueValues[i] = CalculateGammaCorrection(blueMatrixValue, i);
                }

                for (int i = 0; i < originalPixels.Length; i++)
                {
                    // Each byte value indexes its channel's table; the fourth byte of every
                    // four-byte pixel matches no case and is copied unchanged.
                    int position = originalPixels[i];
                    switch (i % 4)
                    {
                        case 0: //blue
                            originalPixels[i] = (byte)blueValues[position];
                            break;
                        case 1: //green
                            originalPixels[i] = (byte)greenValues[position];
                            break;
                        case 2: //red
                            originalPixels[i] = (byte)redValues[position];
                            break;
                    }
                }
                
                // A new bitmap receives the adjusted bytes and is invalidated so it redraws;
                // assigning it raises the change notification for the preview.
                WriteableBitmap modifiedBitmap = new(_originalImage.PixelWidth, _originalImage.PixelHeight);
                stream = modifiedBitmap.PixelBuffer.AsStream();
                try
                {
                    await stream.WriteAsync(originalPixels, 0, originalPixels.Length);
                }
                finally
                {
                    await stream.DisposeAsync();
                }

                modifiedBitmap.Invalidate();
                ModifiedImageSource = modifiedBitmap;
            }
            catch (Exception e)
            {
                _log.E("Exception applying gamma correction", e);
            }
        }

        private  float SliderValueToMatrixValueConverter(Int32  value)
        {
            if (value < 0)
            {
                // Negative values are halved before scaling: -50 gives 1 - 0.5 = 0.5, and -25
                // gives 0.75.
                return 1f + 0.5f*value / 50f ;
            }

            // Positive values scale fully: 0 gives 1, 25 gives 1.5 and 50 gives 2.
            return 1f + value/50f;
        }
        /// <summary>
        /// Computes output = 255 * (position / 255)^(1 / gammaValue), rounds by adding 0.5 and caps
        /// the result at 255. Within the slider range, gamma stays between 0.25 and 4. For example,
        /// gamma 2 at 64 gives 128 and gamma 0.5 at 64 gives 16.
        /// </summary>
        private Int32 CalculateGammaCorrection(float gammaValue, Int32 position)
        {
       
            return (Int32)Math.Min(255, (Int32)(255 *  Math.Pow(position / 255.0, 1.0 / gammaValue) + 0.5));
        }
        
        private void CheckDuplicatedValues()
        {
            // The D2 pattern pads each value to two digits, so sliders 5, -3, 0 and 12 yield
            // L05R-03G00B12, the name that is compared against existing items.
            string optionName = _string.Format("L{0:D2}R{1:D2}G{2:D2}B{3:D2}", LightnessSliderValue, RedSliderValue,
                GreenSliderValue, BlueSliderValue);
            
            // Matches on the local name only, so the namespace of an item's name plays no part.
            IsOptionDuplicated = _colorAdjustmentsComponent.Part.Items.Any(x => x.Name.LocalName == optionName);

            // Until a positive command exists, the method only updates IsOptionDuplicated.
            _saveCommand ??= Commands.FirstOrDefault(c => c.IsPositive);
            if (_saveCommand == null)
            {
                return;
            }

            // A duplicate disables saving and explains why in the tooltip; a unique name
            // re-enables saving and clears the tooltip.
            if (IsOptionDuplicated)
            {
                _saveCommand.IsEnabled = false;
                _saveCommand.ToolTip = _duplicateString;
                    
                return;
            }
            
            _saveCommand.IsEnabled = true;
            _saveCommand.ToolTip = string.Empty;
        }
    }
}
