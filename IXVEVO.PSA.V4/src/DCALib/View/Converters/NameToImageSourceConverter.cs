/*
 * Maps a name string to the app-relative path of an icon image. Front and Back pick the cover
 * icons, Different picks the different-paper icon, Text and Image pick the two watermark icons,
 * and any other name picks the insert-page icon.
 */
using Microsoft.UI.Xaml.Data;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that converts a name to its image path
    /// </summary>
    public class NameToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            // Matching is exact and case-sensitive on the ToString text, so "front" falls to the
            // default icon; a null value throws before the switch is reached.
            switch (value.ToString())
            {
                case "Front":
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/specialpg_front_cover_ic.png";
                case "Back":
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/specialpg_back_cover_ic.png";
                case "Different":
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/specialpg_different_paper_ic.png";
                case "Text":
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/watermark_ex_ic_txt.png";
                case "Image":
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/watermark_ex_ic_img.png";
                default:
                    return "/IXVEVO.PSA.V4.DCALib/Asset/image/Specialpg_insert_page_ic.png";
            }
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            throw new NotImplementedException();
        }
    }
}
