/*
 * Holds one preset's identity, its flags and three dictionaries of feature, parameter-init and
 * property models. The dictionaries are created empty when the object is built and are handed out
 * through getters without being filled here. DisplayName is looked up in the string dictionary on
 * every read. Deletion is only signalled: the delete command raises DeletePresetEvent with this
 * preset, and any removal is done by whoever subscribes.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PresetModel : IPresetModel
    {
        public event DeletePresetModelEvent DeletePresetEvent;

        public PresetModel(string name, string displayName, string key, bool isdefault, bool isInQPB, IGPDStringDictionary gpdStringDictionary)
        {
            _Name = name;
            _DisplayName = displayName;
            _Key = key;
            _IsDefault = isdefault;
            _IsInQPB = isInQPB;
            _gpdStringDictionary = gpdStringDictionary;
            // The delete button's automation ID is built from the raw name, not the display text.
            // For example, a preset named Draft gets "Draft.DeleteButton".
            DeleteAutomationID = _Name + ".DeleteButton";
            DeleteCommand = new RelayCommand(null, Delete);
        }

        public string DisplayName
        {
            // _DisplayName is a lookup key, not shown text. Each read resolves it again, so the
            // result follows the dictionary's current contents.
            get
            {
                // The DisplayName of preset, returns the display string by given the source value
                return _gpdStringDictionary.GetString(_DisplayName);
            }
       }

        public XNameDictionary<IFeatureModel> FeatureModels => _FeatureModels;

        public bool IsDefault => _IsDefault;

        public string Key => _Key;

        public string Name => _Name;

        public XNameDictionary<IParameterInitModel> ParameterInitModel => _ParameterInitModel;

        public XNameDictionary<IPrintPropertiesModel> PropertyModels => _PropertyModels;

        public bool IsInQPB => _IsInQPB;

        /// <summary>
        /// The automation ID is the unresolved Name, so it stays the same whatever the display
        /// language.
        /// </summary>
        public string AutomationID => _Name;

        /// <summary>
        /// This is a plain stored flag with no change notification. Nothing in this class reads it.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return _canDelete;
            }
            set
            {
                _canDelete = value;
            }
        }

        public ICommand DeleteCommand { get; }

        public string DeleteAutomationID { get;}

        private readonly XNameDictionary<IFeatureModel> _FeatureModels = new XNameDictionary<IFeatureModel>();
        private readonly string _DisplayName;
        private readonly bool _IsDefault;
        private readonly bool _IsInQPB;
        private readonly string _Key;
        private readonly string _Name;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly XNameDictionary<IParameterInitModel> _ParameterInitModel = new XNameDictionary<IParameterInitModel>();
        private bool _canDelete;
        private readonly XNameDictionary<IPrintPropertiesModel> _PropertyModels = new XNameDictionary<IPrintPropertiesModel>();
        /// <summary>
        /// The command parameter is ignored. With no subscribers, invoking the command does
        /// nothing.
        /// </summary>
        private void Delete(object obj)
        {
            DeletePresetEvent?.Invoke(this);
        }
    }
}
