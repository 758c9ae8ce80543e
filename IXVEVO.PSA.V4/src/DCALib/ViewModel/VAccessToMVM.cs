/*
 * Bundles the string dictionary, the preview view model and wrappers for string, date, culture,
 * conversion, color, math, double, Int32 and enum helpers as get-only properties fixed in the
 * constructor. Code that reaches an instance through VAccessToMVMSingleton can use these without
 * having them injected itself.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel;

public class VAccessToMVM : IVAccessToMVM
{
    // Properties to hold environment wrappers
    public IGPDStringDictionary GpdStringDictionary { get; }
    /// <summary>
    /// The popups reach this through the singleton to run InstallClickCommand.
    /// </summary>
    public IPreviewVM PreviewVm { get; }

    public IStringWrapper StringWrapper { get; }
    public IDateTimeWrapper DateTimeWrapper { get; }
    public ICultureInfoWrapper CultureInfoWrapper { get; }
    public IConvertWrapper ConvertWrapper { get; }
    public IColorWrapper ColorWrapper { get; }
    public IMathWrapper MathWrapper { get; }
    public IDoubleWrapper DoubleWrapper { get; }
    public IEnumExtension EnumExtension { get; }

    public IInt32Wrapper Int32Wrapper { get; }

    /// <summary>
    /// Each argument is stored as given, with no null check, so a null argument leaves its property
    /// null.
    /// </summary>
    public VAccessToMVM(IGPDStringDictionary gpdStringDictionary, IPreviewVM previewVm, IStringWrapper stringWrapper,
                        IDateTimeWrapper dateTimeWrapper, ICultureInfoWrapper cultureInfoWrapper, IConvertWrapper convertWrapper,
                        IColorWrapper colorWrapper, IMathWrapper mathWrapper, IDoubleWrapper doubleWrapper,
                        IEnumExtension enumExtension, IInt32Wrapper int32Wrapper)
    {
        GpdStringDictionary = gpdStringDictionary;
        PreviewVm = previewVm;
        StringWrapper = stringWrapper;
        DateTimeWrapper = dateTimeWrapper;
        CultureInfoWrapper = cultureInfoWrapper;
        ConvertWrapper = convertWrapper;
        ColorWrapper = colorWrapper;
        MathWrapper = mathWrapper;
        DoubleWrapper = doubleWrapper;
        EnumExtension = enumExtension;
        Int32Wrapper = int32Wrapper;
    }
}
