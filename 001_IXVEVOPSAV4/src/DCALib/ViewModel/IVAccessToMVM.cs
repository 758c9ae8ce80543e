using IXVEVO.PSA.PrintSchema.Model;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.DCALib.Constants;
using IXVEVO.PSA.V4.DCALib.Constants.Enum;
using IXVEVO.PSA.V4.DCALib.Controller;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.Model.Enums;
using IXVEVO.PSA.V4.DCALib.ViewModel.Interface;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Features.DataSource;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Features.DataSource.Decorator;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Features.DataSource.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Instances.MediaSource;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.Shared.Constants;
using IXVEVO.PSA.V4.Shared.Controller;
using IXVEVO.PSA.V4.Shared.Controller.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Models.DeviceConstraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Instance;
using IXVEVO.PSA.V4.Shared.Model.JobSettingsConfigurations;
using IXVEVO.PSA.V4.Shared.Model.JobSettingsConfigurations.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.PrintTicket.ManualDuplex;
using IXVEVO.PSA.V4.Shared.Model.Security;
using IXVEVO.PSA.V4.Shared.Model.Validations;
using IXVEVO.PSA.V4.Shared.Preview;
using IXVEVO.PSA.V4.Shared.Preview.Instance;
using IXVEVO.PSA.V4.Shared.Util.Aspects;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Instances.Services.PrintReport;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Instance;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Instance;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.PrintAttributes;
using IXVEVO.PSA.V4.Shared.ViewModel.PrintTicket.ManualDuplx;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIJobSettingViewModel.Interfaces;
using Microsoft.Xaml.Interactions.Input;
using PrintTicketDatatypes.PrintCapabilities;
using PrintTicketDatatypes.PrintTicket;
using PelbeVex.Helpers;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Devices.Print;
using Windows.Graphics.Imaging;

namespace IXVEVO.PSA.V4.DCALib.ViewModel
{
    /// <summary>
    /// Gives views access to the preview view model, the string dictionary and wrapper services, so
    /// those dependencies can be replaced in tests.
    /// </summary>
    public interface IVAccessToMVM
    {        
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
