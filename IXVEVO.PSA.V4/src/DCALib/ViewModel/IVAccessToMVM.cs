/*
 * Gives holders a single access point to a GPD string dictionary, the preview view model and
 * wrapper objects for strings, dates, cultures, conversion, colours, maths, doubles, enums and
 * 32-bit integers. Every member is a getter, so consumers can use these services but cannot
 * replace them through this interface.
 */
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.ViewModel.Interface;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using PelbeVex.Helpers;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Graphics.Imaging;

namespace IXVEVO.PSA.V4.DCALib.ViewModel
{
    public interface IVAccessToMVM
    {        
        /// <summary>
        /// Each service is typed by interface, so an implementation may return any object that
        /// meets it.
        /// </summary>
        IGPDStringDictionary GpdStringDictionary { get; }
        IPreviewVM PreviewVm { get; }
        IStringWrapper StringWrapper { get; }
        IDateTimeWrapper DateTimeWrapper { get; }
        ICultureInfoWrapper CultureInfoWrapper { get; }
        IConvertWrapper ConvertWrapper { get; }
        IColorWrapper ColorWrapper { get; }
        IMathWrapper MathWrapper { get; }
        IDoubleWrapper DoubleWrapper { get; }
        IEnumExtension EnumExtension { get; }
        IInt32Wrapper Int32Wrapper { get; }
    }
}
