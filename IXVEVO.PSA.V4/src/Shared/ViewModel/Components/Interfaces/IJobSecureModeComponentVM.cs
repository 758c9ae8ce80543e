/*
 * Component for secure job storage settings. It covers job name and user name switch items with
 * maximum lengths, password and PIN parameter parts, and feature parts for storage, secure mode,
 * job name and user name. It also carries validation state, namely PIN validity, PIN and password
 * error messages and alphanumeric support, and offers byte conversion and string encryption
 * helpers.
 */
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IJobSecureModeComponentVM : IComponentViewModel, Interface.IValidationCheckable
    {
        /// <summary>
        /// This has the same argument type that IValidationHelper.Validate takes when checking a
        /// password against its repeat.
        /// </summary>
        IXVEVO.PSA.V4.Shared.Util.PasswordValidationArgs _PasswordValidationArgs { get; set; }
        VM.IFeaturePartViewModel FeatureJobName { get; }
        VM.IParameterDefPartViewModel FeaturePassword { get; }
        VM.IParameterDefPartViewModel FeaturePIN { get; }
        VM.IFeaturePartViewModel FeatureUserName { get; }
        bool InitialIsJobStorageStore { get; set; }
        bool IsCustomJobName { get; set; }
        bool IsCustomJobUserName { get; set; }
        bool IsJobStorageStore { get; set; }
        bool IsPinEnabled { get; set; }
        bool IsPinValid { get; set; }
        bool IsPrivateSecurePinToPrint { get; set; }
        ISwitchItem JobNameItem { get; set; }
        int JobNameMaxLength { get; }
        VM.IFeaturePartViewModel JobStorageStore { get; }
        string PinErrorMessage { get; set; }
        string PWErrorMessage { get; set; }
        VM.IFeaturePartViewModel SecureMode { get; }
        bool SupportAlphanumeric { get; set; }
        ISwitchItem UserNameItem { get; set; }
        int UserNameMaxLength { get; }
        bool Visible { get; set; }

        /// <summary>
        /// Gets the ASCII bytes.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        byte[] GetASCIIBytes(string str);

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        byte[] GetBytes(string str);

        string Encrypt(string inputstring);
    }
}
