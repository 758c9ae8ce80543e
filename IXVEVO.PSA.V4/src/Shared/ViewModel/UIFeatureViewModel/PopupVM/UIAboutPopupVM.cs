/*
 * Information popup whose properties read printer details from the composition model on every get,
 * so nothing is cached and the values follow the model's current state. The title is set to a
 * key's local name, not to a string looked up in the dictionary.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIAboutPopupVM : FeaturePopupViewModelBase, IUIAboutPopupVM
    {
        private readonly ICompositionModel _compositionModel;

        private readonly IGPDStringDictionary _gpdStringDictionary;

        private readonly IStringWrapper _string;

        public UIAboutPopupVM(ICompositionModel compositionModel, IGPDStringDictionary gpdStringDictionary, IStringWrapper s)
        {
            _compositionModel = compositionModel;
            _gpdStringDictionary = gpdStringDictionary;
            _string = s;
            Title = PSNS.Ns0000.IDS_INFORMATION.LocalName;
        }

        public string DriverName => _compositionModel.PrinterExtensionArgs.PropertyBags.QPB.PrinterDriverName;

        public string ModelName => _compositionModel.PrinterDestinationDisplayName;

        public string Version => _compositionModel.PrinterExtensionArgs.PropertyBags.DPB.DriverVersion;

        private string speed;

        /// <summary>
        /// Puts the selected job device language item's name into prefixed form, splits it on ':'
        /// and returns the second segment: "p:X" gives "X" and "a:b:c" gives "b". With no colon,
        /// FirstOrDefault yields null.
        /// </summary>
        public string PrinterLanguage =>
            _string.Split(PSNS.XNameToPrefixName(_compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.JobDeviceLanguage].SelectedItem.Name), ':', System.StringSplitOptions.None).Skip(1).FirstOrDefault();
    }
}
