/*
 * Presents one print-schema parameter as a numeric input. The constructor looks the parameter part
 * up by name in the composition model's parameter dictionary, and through the Part setter it
 * passes the part's minimum and maximum to a size-to-range data object. Format and Tick start at
 * "{0}" and 1.0 and, like IsValid, are bindable values that the class only stores. Every value
 * change of the part raises the base summary notification. The summary members compare values with
 * Equals, so equal values held in different objects count as unchanged.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    using System;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using RalbeTia;
    using PelbeVex.Wrappers.Interfaces;

    public sealed class SimpleNumericComponentVM : ComponentViewModel, ISimpleNumericComponentVM
    {
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;

        private readonly XName _Name;
        private readonly IPresetManager _presetManager;
        private string _Format;

        private bool _IsValid = true;
        private IParameterDefPartViewModel _Part;
        private double _Tick;

        public SimpleNumericComponentVM(string groupname, XName name, ICompositionModel compositionModel,
                                        IPresetManager presetManager, ISizeToRangeDataVM sizeToRangeDataVm,IGPDStringDictionary gpdStringDictionary, IPSALogger logger,IStringWrapper stringWrapper)
            : base(groupname, gpdStringDictionary, logger,stringWrapper)
        {
            this._presetManager = presetManager;

            // Must be set before Part is assigned below, because the Part setter writes MinValue
            // and MaxValue into this object.
            this.PartSizeToRangDescription = sizeToRangeDataVm;

            this._Name = name ?? throw new ArgumentNullException(nameof(name));
            // These defaults hold until a caller sets Format or Tick.
            this._Format = "{0}";
            this._Tick = 1.0;
            this.Part = compositionModel.DicPartViewModel.ParameterDictionary[this._Name];

            this.Part.ValueChanged += this.Part_ValueChanged;
            this._AutomationID = CreateAutomationID(ViewModelType.Component, this.Part.Name.LocalName);

            this._DisplayName = Part?.DisplayName;
            this._DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
        }

        private void Part_ValueChanged(object sender, PrintSchema.Utils.MultiTypeWrapper newvalue)
        {
            // The new value is not used here, because the summaries read Part.Value when they are
            // rebuilt.
            this.NotifySummaryChanged(this);
        }

        /// <summary>
        /// Holds the range limits for the view; it is set once in the constructor and updated by
        /// the Part setter.
        /// </summary>
        public ISizeToRangeDataVM PartSizeToRangDescription { get; private set; }

        /// <summary>
        /// Gets or sets the Format.
        /// </summary>
        /// <value>
        /// The Format.
        /// </value>
        public string Format
        {
            get
            {
                return this._Format;
            }

            set
            {
                this._Format = value;
                this.OnPropertyChanged(nameof(this.Format));
            }
        }

        /// <summary>
        /// Set from outside; IsComponentValid exposes the same flag read-only.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this._IsValid;
            }

            set
            {
                this._IsValid = value;
                this.OnPropertyChanged(nameof(this.IsValid));
            }
        }

        public override bool IsVisible
        {
            get
            {
                return this._Part.IsVisible && !this._IsHiddenByGroup;
            }

            set
            {
                // Writes to the part and raises the notification only when the value actually
                // changes.
                if(this._Part.IsVisible == value)
                {
                    return;
                }

                this._Part.IsVisible = value;
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        public IParameterDefPartViewModel Part
        {
            get
            {
                return this._Part;
            }

            set
            {
                this._Part = value;
                this.OnPropertyChanged(nameof(this.Part));

                // The range bounds are taken from the part each time Part is assigned, and
                // RaisePartSizeToRangDescriptionOnPropertyChanged lets callers refresh bindings to
                // the range object afterwards.
                this.PartSizeToRangDescription.MinValue = this._Part.MinValue;
                this.PartSizeToRangDescription.MaxValue = this._Part.MaxValue;
            }
        }

        public double Tick
        {
            get
            {
                return this._Tick;
            }

            set
            {
                this._Tick = value;
                this.OnPropertyChanged(nameof(this.Tick));
            }
        }

        public bool IsComponentValid
        {
            get
            {
                return this.IsValid;
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Uses value equality rather than identity: with an initial value of 5, a current
                // 5 leaves Values empty and a current 7 adds its string form.
                if(!this.Part.InitialValue.Equals(this.Part.Value))
                {
                    _ChangeSummaryItem.Values.Add(this.Part.Value.ToString());
                }

                return _ChangeSummaryItem;
            }
        }

        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // Compares the default preset's stored initial value for this parameter with the
                // current value; a missing default copy or a missing entry leaves the summary
                // empty.
                if (_presetManager.DefaultPresetCopy != null &&
                    _presetManager.DefaultPresetCopy.ParameterInitModel.ContainsKey(Part.Name) &&                                /* Check the feature node exist in the preset dictionary */
                    !_presetManager.DefaultPresetCopy.ParameterInitModel[Part.Name].Value.Value.Equals(Part.Value))
                {
                    _SaveSummaryItem.Values.Add(Part.Value.ToString());
                }

                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// Without a DefaultPresetCopy the summary is empty. The value listed is the one stored in
        /// the given preset, not the current one.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();

            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.ParameterInitModel.ContainsKey(Part.Name) &&
                param.ParameterInitModel.ContainsKey(Part.Name) && !_presetManager.DefaultPresetCopy.ParameterInitModel[Part.Name].Value.Value.Equals(param.ParameterInitModel[Part.Name].Value.Value))
            {
                // The value listed is the given preset's stored value, converted with ToString.
                _DetailSummaryItem.Values.Add(param.ParameterInitModel[Part.Name].Value.Value.ToString());
            }

            return _DetailSummaryItem;
        }

        public void RaisePartSizeToRangDescriptionOnPropertyChanged()
        {
            this.OnPropertyChanged(nameof(this.PartSizeToRangDescription));
        }
    }
}
