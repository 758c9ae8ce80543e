/*
 * Extends the option part view model with a custom flag and a custom-button command. It also adds
 * setters that overwrite an option's display name, name and automation ID after construction.
 * Every constructor argument is passed straight to the base class.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    public class CustomOptionPartViewModel : OptionPartViewModel, ICustomOptionPartViewModel
    {
        private bool _IsCustom;
        private ICommand _CustomButtonClicked;
        public CustomOptionPartViewModel(IOptionModel model,
            IGPDStringDictionary gpdStringDictionary,
            ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IPSALogger log)
            : base(model, gpdStringDictionary, localizationHelper, stringWrapper, log)
        {
        }

        public ICommand CustomButtonClicked 
        {
            get { return _CustomButtonClicked; }
            set { _CustomButtonClicked = value; }
        }

        /// <summary>
        /// Plain stored flag, and setting it raises no property-changed notification.
        /// </summary>
        public bool IsCustom
        {
            get { return _IsCustom; }
            set { _IsCustom = value; }
        }

        public void SetDisplayName(string name)
        {
            DisplayName = name;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Assigns the inherited _AutomationID field directly, while the two setters above go
        /// through the DisplayName and Name properties.
        /// </summary>
        public void SetAutomationId(string id)
        {
            _AutomationID = id;
        }
    }
}
