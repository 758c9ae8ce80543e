/*
 * Wraps a print schema model for the UI, keeping the model only for its name and building an
 * automation id from the name's local part once, in the constructor. DisplayName keeps the raw
 * value it was given and decides at set time whether reads must go through the string dictionary.
 * IsLocked and IsEnabled work as a pair: setting the lock forces the enabled state off through the
 * IsEnabled setter. IsVisible and IsSupported are plain flags, and only IsVisible raises a change
 * notification.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IModelBase = IXVEVO.PSA.PrintSchema.Interfaces.IModelBase;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    /// <summary>
    /// Shared base for part view models: automation id, display name with translation lookup, and
    /// the enabled, locked and visible state.
    /// </summary>
    public class PartViewModelBase : ViewModelBase, IPartViewModelBase
    {
        protected string _AutomationID;
        #region Member Fields
        private readonly IModelBase _Model;
        protected string _DisplayName;
        private bool _IsLocked;
        protected bool _IsTranslated = false;
        protected readonly IGPDStringDictionary _gpdStringDictionary;
        protected readonly IStringWrapper _string;

        #endregion

        #region Constructors
        public PartViewModelBase(IModelBase model, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringWrapper)
        {
            // The model is required because its name builds the automation id.
            _Model = (model != null) ? model : throw new ArgumentNullException("model");
            // The id is fixed here; nothing in this class recomputes it, so later changes cannot
            // alter it.
            _AutomationID = CreateAutomationID(ViewModelType.Part, model.Name.LocalName);
            _gpdStringDictionary = gpdStringDictionary;
            _string = stringWrapper;
        }
        #endregion //PartViewModelBase

        #region Macro IPartViewModelBase Impl
        public string AutomationID
        {
            get
            {
                return _AutomationID;
            }
        }

        /// <summary>
        /// An untranslated name is an "IDS_" key and is looked up in the string dictionary on each
        /// read.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!_IsTranslated)
                {
                    // _IsTranslated starts false, so before the setter runs this looks up whatever
                    // _DisplayName holds, which is null unless a derived class assigned it.
                    return _gpdStringDictionary.GetString(_DisplayName);
                }
                else
                {
                    return _DisplayName;
                }

            }
            set
            {
                _DisplayName = value;
                // The prefix test is case-sensitive. For example, "IDS_Copies" is stored as a key
                // and resolved on every read, while "Copies" or "ids_Copies" is returned
                // unchanged.
                if (!_string.StartsWith(_DisplayName, "IDS_", StringComparison.CurrentCulture))
                {
                    _IsTranslated = true;
                }
                else
                {
                    _IsTranslated = false;
                }
                // The notification is raised even when the assigned name equals the current one.
                OnPropertyChanged("DisplayName");
            }
        }

        public virtual string Description
        {
            get { return String.Empty; }
        }

        private bool _IsEnabled = true;
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                // A locked part stays disabled whatever value is assigned.
                if (_IsLocked)
                {
                    _IsEnabled = false;
                }
                else
                {
                    _IsEnabled = value;
                }
                // This still fires when a lock forced false, so listeners see a change even if the
                // assigned value was ignored.
                OnPropertyChanged("IsEnabled");
            }
        }


        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            // Clearing the lock does not re-enable the part; IsEnabled has to be set again
            // afterwards.
            set
            {
                _IsLocked = value;
                if (value)
                {
                    // Assigning through the property, not the field, raises the IsEnabled
                    // notification. IsLocked raises none of its own.
                    IsEnabled = false;
                }
            }
        }

        private bool _IsVisible = true;
        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
            set
            {
                _IsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        protected bool _IsSupported = true;
        public bool IsSupported {
            get
            {
                return _IsSupported;
            }
            set
            {
                // Unlike the other flags, changing support raises no property change notification.
                _IsSupported = value;
            }
        }

        public XName Name
        {
            // The name is read from the model on each access, not cached.
            get { return _Model.Name; }
        }

        #endregion //Macro IPartViewModelBase Impl
    }
}
