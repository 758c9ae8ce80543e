/*
 * Wraps one print-schema parameter definition as a bindable view-model part, with its current
 * value, length and range limits, and the state of its constraint message. The constructor runs
 * once and reads the model's properties to set up the rest. If a non-empty disabled option name is
 * passed, the part is locked and keeps that name as its value. Otherwise the data type and default
 * value from the model seed it. Setting Value goes through one setter that honours the lock,
 * raises ValueChanged and property-change notifications, and feeds CurrentTicket. CurrentTicket
 * serialises the value as a ParameterInit element.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Constants;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    public class ParameterDefPartViewModel : PartViewModelBase, IParameterDefPartViewModel
    {
        #region Member Fields
        /// <summary>
        /// Source model; its Name and Properties are read again lazily by MinValue, MaxValue,
        /// DefaultValue and UnitType.
        /// </summary>
        private readonly IParameterDefModel _Model;
        /// <summary>
        /// Only assigned when the part is not locked and the model has a DataType property, so
        /// otherwise it stays null.
        /// </summary>
        private readonly XName _DataType;
        /// <summary>
        /// Replaced in the setter when the string form changes. It may also be replaced by the
        /// model's default value during construction.
        /// </summary>
        private MultiTypeWrapper _Value;
        /// <summary>
        /// Stays null until SetInitialValue runs, and SetInitialValue never sets it on a locked
        /// part.
        /// </summary>
        private MultiTypeWrapper _InitialValue;
        #endregion

        #region Constructors
        /// <summary>
        /// constructor
        /// </summary> 
        public ParameterDefPartViewModel(IParameterDefModel model, IMemberInfoGetting memberInfoGetting, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringWrapper, ILocalizationHelper localizationHelper, string optionNameSelectedForDisabled = "")
            : base(model, gpdStringDictionary, stringWrapper)
        {
            _stringWrapper = stringWrapper;
            this._memberInfoGetting = memberInfoGetting;

            // Starts as the disabled option name, or an empty string when none was given. A later
            // branch may overwrite it.
            _Value = new MultiTypeWrapper(stringWrapper.IsNullOrEmpty(optionNameSelectedForDisabled) ? string.Empty : optionNameSelectedForDisabled);

            this._Model = model;

            if (_Model.Name != null)
            {
                // Localisation comes first; the model's DisplayName property is only a fallback
                // when this yields nothing.
                this._DisplayName = localizationHelper.GetIDSWorkAround(this._Model.Name.NamespaceName, this._Model.Name.LocalName);
            }

            if (_string.IsNullOrEmpty(this._DisplayName))
            {
                if (model.Properties.ContainsKey(Psk.DisplayName))
                {
                    this._DisplayName = (string)model.Properties[Psk.DisplayName].Value.Value;
                }

                // Only reached on the fallback path. A display name without the "IDS_"
                // resource-key prefix is taken as already readable text.
                if (!_string.StartsWith(this._DisplayName, "IDS_", StringComparison.CurrentCulture))
                {
                    this._IsTranslated = true;
                }
            }
            // Spaces are stripped from the local name before the suffix is added. For example, "My
            // Param" becomes "MyParam_ConstraintMessageBoxName".
            _constraintMessageBoxName = _Model.Name.LocalName.Replace(" ", string.Empty) + "_ConstraintMessageBoxName";

            // Only unlocked parts take their type and default from the model. A locked part keeps
            // the disabled option name as its value.
            if (stringWrapper.IsNullOrEmpty(optionNameSelectedForDisabled))
            {
                if (model.Properties.ContainsKey(Psf.DataType))
                {
                    // Turns a prefixed name such as "xsd:string" into a full XName, so the check
                    // below can compare it with Xsd.String.
                    this._DataType = PSNS.PrefixNameToXName((string)model.Properties[Psf.DataType].Value.Value);

                    if (this._DataType == Xsd.String)
                    {
                        // A string type gets an empty string and any other type gets 0. A
                        // DefaultValue entry below replaces this.
                        this._Value.AsString = string.Empty;
                    }
                    else
                    {
                        this._Value.AsInt = 0;
                    }
                }

                if (model.Properties.ContainsKey(Psf.DefaultValue))
                {
                    // This assigns the model's wrapper itself instead of setting the seed's
                    // content, so the seed built above is discarded.
                    this._Value = model.Properties[Psf.DefaultValue].Value.Value;
                }
            }

            try
            {
                // If MinLength is present but its value is not an int, the cast throws and the
                // catch uses the same fallback as the else branch.
                if (_Model.Properties.ContainsKey(Psf.MinLength))
                {
                    this._MinLength = ((int)_Model.Properties[Psf.MinLength].Value.Value);
                }
                else
                {
                    // With no MinLength entry, the number of characters in MinValue's text is
                    // used. For example, MinValue 100 gives "100", so MinLength is 3.
                    _MinLength = _Model.Properties[Psf.MinValue].Value.Value.ToString().Length;
                }
            }
            catch
            {
                _MinLength = _Model.Properties[Psf.MinValue].Value.Value.ToString().Length;
            }

            try
            {
                // Mirrors the MinLength logic, using MaxLength, with MaxValue's text length as the
                // fallback. For example, MaxValue 9999 gives 4.
                if (_Model.Properties.ContainsKey(Psf.MaxLength))
                {
                    this._MaxLength = ((int)_Model.Properties[Psf.MaxLength].Value.Value);
                }
                else
                {
                    _MaxLength = _Model.Properties[Psf.MaxValue].Value.Value.ToString().Length;
                }
            }
            catch
            {
                _MaxLength = _Model.Properties[Psf.MaxValue].Value.Value.ToString().Length;
            }

            // Set last, after the value setup, from the same condition that chose the seed value.
            this.IsLocked = !stringWrapper.IsNullOrEmpty(optionNameSelectedForDisabled);
            _IsAppliedToTIcket = false;

        }

        #endregion

        #region Member Properties
        private int _MinLength;
        private int _MaxLength;
        private int _MinValue;
        private int _MaxValue;

        private ObservableCollection<string> _ConstraintTargets = new();
        private ObservableCollection<string> _ConstraintSources = new();
        private bool _IsConstraintMessageVisibleChecked;
        private bool _IsApplicationConstraint;
        private bool _IsLfpConstraintMsgVisible;
        private readonly string _constraintMessageBoxName;
        private readonly IMemberInfoGetting _memberInfoGetting;
        private readonly IStringWrapper _stringWrapper;

        public int MinLength
        {
            get
            {
                return _MinLength;
            }
            set
            {
                _MinLength = value;
                OnPropertyChanged("MinLength");
            }
        }

        public int MaxLength
        {
            get
            {
                return _MaxLength;
            }
            set
            {
                _MaxLength = value;
                OnPropertyChanged("MaxLength");
            }
        }

        public int MinValue
        {
            get
            {
                int workAroundDefaultMinVal = 0;

                try
                {
                    // A stored value only wins when it is positive. Setting 0 or a negative number
                    // makes the getter fall back to the model's MinValue.
                    if (this._MinValue > 0)
                    {
                        return this._MinValue;
                    }

                    else
                    {
                        if (_Model.Properties.ContainsKey(Psf.MinValue))
                        {
                            workAroundDefaultMinVal = ((int)_Model.Properties[Psf.MinValue].Value.Value);
                        }
                    }

                }
                catch
                {
                }

                // Returns 0 when the model has no MinValue or its value is not an int, because the
                // exception is swallowed.
                return workAroundDefaultMinVal;

            }

            set
            {
                _MinValue = value;
                OnPropertyChanged("MinValue");
            }
        }

        public int MaxValue
        {
            get
            {
                int workAroundDefaultMaxVal = 0;

                try
                {

                    // Same rule as MinValue: a stored value of 0 or less falls back to the model's
                    // MaxValue, and then to 0.
                    if (this._MaxValue > 0)
                    {
                        return this._MaxValue;
                    }

                    else
                    {
                        if (_Model.Properties.ContainsKey(Psf.MaxValue))
                        {
                            workAroundDefaultMaxVal = ((int)_Model.Properties[Psf.MaxValue].Value.Value);
                        }
                    }


                }
                catch { }

                return workAroundDefaultMaxVal;
            }

            set
            {
                _MaxValue = value;
                OnPropertyChanged("MaxValue");
            }
        }

        public MultiTypeWrapper DefaultValue
        {
            get
            {
                try
                {
                    if (_Model.Properties.ContainsKey(Psf.DefaultValue))
                    {
                        // Read fresh from the model on each access. Any failure gives the wrapper
                        // type's default value.
                        return _Model.Properties[Psf.DefaultValue].Value.Value;
                    }
                }
                catch { }

                return default(MultiTypeWrapper);
            }
        }

        public MultiTypeWrapper Value
        {
            get
            {
                return this._Value;
            }

            set
            {
                MultiTypeWrapper newValue;
                // A locked part ignores the incoming value and rebuilds it from InitialValue. When
                // InitialValue is null, the incoming value is used as given.
                if (IsLocked && InitialValue != null)
                {
                    newValue = new MultiTypeWrapper(InitialValue);
                }
                else
                {
                    newValue = value;
                }

                // The change check compares string forms with current-culture rules. Setting an
                // equal value raises no events and keeps the existing wrapper.
                if (!_string.Equals(this._Value.AsString, newValue.AsString, StringComparison.CurrentCulture))
                {
                    this._Value = newValue;
                    // Subscribers get ValueChanged with the new wrapper before the binding
                    // notification fires.
                    this.ValueChanged?.Invoke(this, this._Value);
                    this.OnPropertyChanged("Value");
                }
            }
        }

        public string UnitType
        {
            get
            {
                var unitType = string.Empty;
                try
                {
                    // Any exception from the lookup or the cast is swallowed, leaving the empty
                    // string.
                    unitType = (string)_Model.Properties[Psf.UnitType].Value.Value;
                }
                catch { }

                return unitType;
            }
        }

        public XElement CurrentTicket
        {
            get
            {
                XElement node = new XElement(Psf.ParameterInit);
                node.SetAttributeValue("name", PSNS.XNameToPrefixName(_Model.Name));
                XElement value = new XElement(Psf.Value);
                value.SetAttributeValue(Xsi.Type,
                                        _DataType == Xsd.String ? PSNS.XNameToPrefixName(Xsd.String) : PSNS.XNameToPrefixName(Xsd.Integer));
                // The text comes from formatting the wrapper through its own string conversion.
                value.Value = _string.Format("{0}", _Value);
                node.Add(value);
                return node;
            }
        }

        public MultiTypeWrapper InitialValue
        {
            get
            {
                return this._InitialValue;
            }
        }

        private bool _IsAppliedToTIcket;

        public bool IsAppliedToTIcket
        {
            get
            {
                return _IsAppliedToTIcket;
            }
            set
            {
                _IsAppliedToTIcket = value;
            }
        }

        public XName DataType
        {
            get
            {
                return this._DataType;
            }
        }

        public ObservableCollection<string> ConstraintTargets
        {
            get
            {
                return this._ConstraintTargets;
            }

            set
            {
                this._ConstraintTargets = value;
                OnPropertyChanged("ConstraintTargets");
            }
        }

        public ObservableCollection<string> ConstraintSources
        {
            get
            {
                return this._ConstraintSources;
            }

            set
            {
                this._ConstraintSources = value;
                OnPropertyChanged("ConstraintSources");
            }
        }

        public string LfpConstraintSources
        {
            get
            {
                var lfpConstraintSources = string.Empty;
                foreach (var source in _ConstraintSources)
                {
                    // Joins the sources with ", " between entries. For example, ["A", "B"] gives
                    // "A, B".
                    lfpConstraintSources += (lfpConstraintSources.Any() ? ", " : string.Empty) + source;
                }

                // Reading this property also sets IsApplicationConstraint as a side effect,
                // through GetConstraintMessage.
                return GetConstraintMessage(lfpConstraintSources);
            }
        }

        public bool IsConstraintMessageVisible
        {
            get { return IsLfpConstraintMsgVisible; }
        }

        public bool IsConstraintMessageVisibleChecked
        {
            get
            {
                return _IsConstraintMessageVisibleChecked;
            }

            set
            {
                _IsConstraintMessageVisibleChecked = value;
                OnPropertyChanged("IsConstraintMessageVisibleChecked");
            }
        }

        public bool IsApplicationConstraint
        {
            get
            {
                return _IsApplicationConstraint;
            }

            set
            {
                _IsApplicationConstraint = value;
                OnPropertyChanged("IsApplicationConstraint");
            }
        }

        private string GetConstraintMessage(string lfpConstraintSources)
        {
            // Split() with no arguments splits on whitespace, and the last token is taken as the
            // application name. For example, "JobApplicationName Foo" gives "Foo".
            if (lfpConstraintSources.Contains("JobApplicationName"))
            {
                //lfp constraint because of application name
                var appName = lfpConstraintSources.Split().Last();
                ApplicationNameConstants.ApplicationNameMap.TryGetValue(appName, out var constraintSourceAppName);
                IsApplicationConstraint = true;
                // The map turns the raw token into a display name. If there is no mapping, the raw
                // token itself goes into the localised message.
                return _stringWrapper.Format(_gpdStringDictionary.GetString(Ns0000.IDS_LFP_APPLICATION_CONSTRAINT_MESSAGE.LocalName), constraintSourceAppName ?? appName) ?? string.Empty;
            }

            IsApplicationConstraint = false;
            // In the non-application case the joined source names come first, followed by a space
            // and the localised conflict text.
            return lfpConstraintSources + " " + _gpdStringDictionary.GetString(Ns0000.IDS_LFP_CONSTRAINT_CONFLICT_MESSAGE.LocalName);
        }

        public bool IsLfpConstraintMsgVisible
        {
            get
            {
                return _IsLfpConstraintMsgVisible;
            }

            set
            {
                _IsLfpConstraintMsgVisible = value;
                OnPropertyChanged("IsLfpConstraintMsgVisible");
                // IsConstraintMessageVisible has no setter of its own, so its change is announced
                // here.
                OnPropertyChanged(_memberInfoGetting.GetMemberName(() => IsConstraintMessageVisible));
            }
        }

        public string ConstraintMessageBoxName
        {
            get { return _constraintMessageBoxName; }
        }
        #endregion

        public event ValueChangedEventHandler ValueChanged;

        #region Public Methods
        /// <summary>
        /// Captures the current value once, so a later locked Value setter can restore it.
        /// </summary>
        public void SetInitialValue()
        {
            if (this.IsLocked)
            {
                return;
            }

            if (this._InitialValue != null)
            {
                // A second call on an unlocked part throws instead of overwriting the first
                // captured value.
                throw new FieldAccessException("Initial value can be set only 1 time.");
            }

            this._InitialValue = this._Value;
        }
        #endregion // Public Methods
    }
}
