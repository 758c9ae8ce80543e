/*
 * Wires a feature popup's close command and one command per button. Each button key serves both as
 * the command's string id and as the key for whether the button is positive.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System;
using System.Collections.Generic;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.Util {
    public class PopupCommandConfigurator : Interfaces.IPopupCommandConfigurator {
        private readonly IGPDStringDictionary _gpdStringDictionary;
        /// <summary>
        /// Only these six button ids are known; each maps to whether the button counts as positive,
        /// for example Yes true and Cancel false.
        /// </summary>
        private readonly Dictionary<string, bool> _buttonStringsArePositive = new Dictionary<string, bool> {
            { Ns0000.IDS_YES.LocalName, true },
            { Ns0000.IDS_NO.LocalName, false },
            { Ns0000.IDS_RESTORE.LocalName, true },
            { Ns0000.IDS_CANCEL.LocalName, false },
            { Ns0000.IDS_DELETE.LocalName, true },
            { Ns0000.IDS_SAVE.LocalName, true }
        };

        public PopupCommandConfigurator(IGPDStringDictionary gpdStringDictionary) : base() {
            _gpdStringDictionary = gpdStringDictionary;
        }

        public void ConfigurePopUp(IFeaturePopupViewModelBase popup, Action<object> closeLambda, Dictionary<string, Action<object>> buttons) {
            popup.CloseCommand = new RelayCommand(null, closeLambda);

            foreach (var btn in buttons) {
                // A key outside the table makes the indexer throw KeyNotFoundException, and the
                // buttons added before it stay in Commands.
                popup.Commands.Add(new FeaturePopupCommand(btn.Key, new RelayCommand(null, btn.Value), _buttonStringsArePositive[btn.Key], _gpdStringDictionary));
            }
        }
    }
}
