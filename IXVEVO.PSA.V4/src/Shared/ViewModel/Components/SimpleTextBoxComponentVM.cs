/*
 * Presents a feature as a free-text box. The constructor looks the feature part up by name and
 * forces it visible. When an attribute name is given, it reads the starting text from the
 * persisted JobAccountId feature node of the printer queue. Each later write to TextBoxValue with
 * an attribute name also stores the text as that attribute on the XML element behind the part's
 * selected option. MaxLength and DisallowedPattern are only exposed for the view, and the
 * summaries follow the option selection, not the text.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IModelBase = IXVEVO.PSA.PrintSchema.Interfaces.IModelBase;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using RalbeTia;
    using PelbeVex.Wrappers.Interfaces;

    public sealed class SimpleTextBoxComponentVM : ComponentViewModel, ISimpleTextBoxComponentVM
    {
        private string _Description;
        private string _TextBoxValue;
        private string _AttributeName;
        private readonly XName _Name;
        /// <summary>
        /// Fixed at 30 characters and exposed read-only; no check in this class enforces it.
        /// </summary>
        private readonly int _MaxLength = 30;
        /// <summary>
        /// Holds an empty string when no pattern is passed; the class only exposes it and never
        /// applies it itself.
        /// </summary>
        private readonly string _disallowedPattern;
        private IFeaturePartViewModel _Part;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private readonly IPresetManager _presetManager;

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>
        /// The Description.
        /// </value>
        public string Description
        {
            get { return this._Description; }

            set
            {
                this._Description = value;
                this.OnPropertyChanged(nameof(this.Description));
            }
        }

        public int MaxLength
        {
            get { return this._MaxLength; }
        }

        public string DisallowedPattern
        {
            get { return this._disallowedPattern; }
        }


        /// <summary>
        /// Gets or sets the TextBoxValue.
        /// </summary>
        /// <value>
        /// The TextBoxValue.
        /// </value>
        public string TextBoxValue
        {
            get
            {
                return this._TextBoxValue;
            }

            set
            {
                // Each assignment, even with the same text, raises the change and rewrites the
                // attribute; a null value makes XElement.SetAttributeValue remove the attribute
                // instead.
                this._TextBoxValue = value;
                this.OnPropertyChanged(nameof(this.TextBoxValue));
                // Without an attribute name, the text lives only in this view model.
                if (!string.IsNullOrWhiteSpace(_AttributeName))
                {
                    ((IModelBase)this.Part.SelectedItem.Model).OriginXmlElement.SetAttributeValue(_AttributeName, this._TextBoxValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Part.
        /// </summary>
        /// <value>
        /// The Part.
        /// </value>
        public IFeaturePartViewModel Part
        {
            get
            {
                return this._Part;
            }

            set
            {
                this._Part = value;
                this.OnPropertyChanged(nameof(this.Part));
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
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Identity comparison: editing the text alone never changes this summary, only
                // selecting a different option does.
                if (ReferenceEquals(Part.InitialValue, Part.SelectedItem) == false)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _ChangeSummaryItem;
            }
        }

        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // Lists the selection when the default preset's first stored option has another
                // local name; the count check keeps Options[0] from being read on an empty list.
                if (_presetManager.DefaultPresetCopy != null &&
                   _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&                                      /* Check the feature node exist in the preset dictionary */
                   _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options.Count > 0 &&                                /* Check the option node exist in the preset dictionary */
                   !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName, Part.SelectedItem.Name.LocalName , StringComparison.CurrentCulture))
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }

        public SimpleTextBoxComponentVM(string groupname, XName name, ICompositionModel compositionModel,IPresetManager presetManager,
                                        IGPDStringDictionary gpdStringDictionary, IPSALogger logger,IStringWrapper stringWrapper,string disallowedPattern = null , string attributeName = null)
            : base(groupname, gpdStringDictionary, logger,stringWrapper)
        {
            this._presetManager = presetManager;
            this._Name = name ?? throw new ArgumentNullException(nameof(name));
            this.Part = compositionModel.DicPartViewModel.FeatureDictionary[this._Name];
            // Replaced with an empty string when null, so DisallowedPattern never returns null.
            _disallowedPattern = disallowedPattern ?? string.Empty;
            _AttributeName = attributeName;
            this._DisplayName = Part?.DisplayName;
            this._DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._AutomationID = CreateAutomationID(ViewModelType.Component,this.Part.Name.LocalName);

            // Read even when no attribute name is given; the persistence manager and queue name
            // are used only by GetInitialValue.
            var printerExtensionArgs = compositionModel.PrinterExtensionArgs;
            var persistence = printerExtensionArgs.PersistenceManager;
            var queueName = printerExtensionArgs.QueueName;

            _AttributeName = attributeName;

            //Read initial persistent data if attributeName given
            if (!string.IsNullOrWhiteSpace(_AttributeName))
            {
                // Written to the field, not the property, so loading the persisted text neither
                // raises a change nor writes the text back into the XML.
                _TextBoxValue = GetInitialValue(persistence,queueName);
            }

            if (Part != null)
            {
                // The text box is shown regardless of the part's earlier visibility.
                Part.IsVisible = true;
            }
        }

        /// <summary>
        /// Get the initial value. We have hard coded "JobAccountId" since it is currently the only
        /// slot where customer can put simple text into and the corresponding component is a text box.
        /// </summary>
        private string GetInitialValue(PelbeVex.Interfaces.IPersistenceManager persistence, string queueName)
        {
            // Looks up the JobAccountId persistence node for this queue, then the first of its
            // attributes named _AttributeName; a missing node, attribute list or match makes the
            // chain yield null.
            string ret =
                persistence.GetFeaturePersistenceNode(queueName, PSNS.Ns0000.JobAccountId.LocalName)
                    ?.Attributes
                    ?.FirstOrDefault(x => x.NodeName == _AttributeName)
                    ?.NodeValue.ToString();


            // A null result becomes an empty string, so a missing persisted value starts the box
            // blank.
            if (ret == null)
            {
                ret = string.Empty;
            }

            return ret;
        }

        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();

            // Assumes both presets hold at least one option. Only option names are compared, not
            // the stored text.
            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                param.FeatureModels.ContainsKey(Part.Name) &&
                !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName , param.FeatureModels[Part.Name].Options[0].Name.LocalName , StringComparison.CurrentCulture ))
            {
                // Matched by local name; an option name the part does not know leaves the summary
                // empty.
                var tempOpt = Part.Items.FirstOrDefault(x => _stringWrapper.Equals(x.Name.LocalName , param.FeatureModels[Part.Name].Options[0].Name.LocalName , StringComparison.CurrentCulture));
                if (tempOpt != null)
                {
                    _DetailSummaryItem.Values.Add(tempOpt.DisplayName);
                }
            }

            return _DetailSummaryItem;
        }
    }
}
