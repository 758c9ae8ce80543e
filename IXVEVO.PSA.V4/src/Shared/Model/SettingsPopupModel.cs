/*
 * Backs a settings popup. The display unit and the show-description flag live in the UPB property
 * bag of the composition model's extension arguments. The visibility of paper-size families is
 * saved per queue under a SizeFamilies persistence node. Initialize reads the unit and flag from
 * the arguments it is given and captures the queue name and persistence manager. The family save
 * and load methods rely on those two values, so Initialize has to run before them.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class SettingsPopupModel : ISettingsPopupModel
    {
        private readonly IEnumExtension _enumExtension;
        private readonly ICompositionModel _compositionModel;
        private readonly IStringWrapper _string;
        /// <summary>
        /// Before Initialize runs, the unit field holds its default value 0, which is mm, so IsMM
        /// reads true.
        /// </summary>
        public bool IsMM
        {
            get
            {
                return _DisplayUnitType == LengthUnitType.mm;
            }
            // The setter stores the enum member's name, "mm" or "inch", in the property bag. It
            // raises LengthUnitTypeChanged on every assignment, even when the value does not
            // change.
            set
            {
                _DisplayUnitType = value ? LengthUnitType.mm : LengthUnitType.inch;
                var unit = _DisplayUnitType.ToString();

                _compositionModel.PrinterExtensionArgs.PropertyBags.UPB.DisplayUnit = unit;

                LengthUnitTypeChanged?.Invoke(value);

            }
        }

        public bool ShowDescription
        {
            get
            {
                return _compositionModel.PrinterExtensionArgs.PropertyBags.UPB.ShowDescription;
            }
            set
            {
                _compositionModel.PrinterExtensionArgs.PropertyBags.UPB.ShowDescription = value;
            }
        }

        private LengthUnitType _DisplayUnitType;

        private bool _TelemetrySettingsVisible;
        public event LengthUnitTypeChangeHandler LengthUnitTypeChanged;

        private string _queueName;
        private IPersistenceManager _PersistenceManager;

        public SettingsPopupModel(IEnumExtension enumExtension, ICompositionModel compositionModel, IStringWrapper s)
        {
            _enumExtension = enumExtension;
            _compositionModel = compositionModel;
            _string = s;
        }

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
            this._PersistenceManager = args.PersistenceManager;
            this._queueName = args.QueueName;
            // DisplayUnit is lowercased and parsed ignoring case. Any unit that parses to
            // something other than mm turns IsMM off. Assigning through IsMM also writes the unit
            // back and raises the change event.
            IsMM = _enumExtension.ParseEnum<LengthUnitType>(_string.ToLower(args.PropertyBags.UPB.DisplayUnit), true) == LengthUnitType.mm;
            ShowDescription = args.PropertyBags.UPB.ShowDescription;
        }

        public void UnInitialize()
        {
        }

        /// <summary>
        /// Save the pepr familiy persistency  
        /// </summary>
        /// <param name="families"></param>
        public void SetPaperFamilyPersistency(List<IOptionSelectedPartViewModel> families)
        {
            // Setting InnerText to empty removes the node's earlier children, so the saved list
            // contains only the families passed in. Each family becomes an element named by its
            // AutomationID, which therefore must be a valid XML element name.
            XmlDocument xmlDocument = this._PersistenceManager[_queueName];
            IXmlNode xmlNode = this._PersistenceManager.GetFeaturePersistenceNode(xmlDocument, "SizeFamilies");
            xmlNode.InnerText = string.Empty;
            foreach (var partModel in families)
            {
                XmlElement xmlElement = xmlDocument.CreateElement(partModel.AutomationID);
                // bool.ToString writes "True" or "False". GetPaperFamilyPersistency compares
                // against the first of these.
                xmlElement.InnerText = partModel.IsSelected.ToString();
                xmlNode.AppendChild(xmlElement);
            }

            this._PersistenceManager.Save(_queueName, xmlDocument);
        }

        /// <summary>
        /// Get paper family show persistency info
        /// </summary>
        public Dictionary<string, bool> GetPaperFamilyPersistency()
        {
            // Returns the saved families keyed by element name. When a name appears twice the
            // first wins, and any text other than "True" reads as false.
            IXmlNode persistNode = this._PersistenceManager.GetFeaturePersistenceNode(_queueName, "SizeFamilies");
            Dictionary<string, bool> families = new();
            foreach (IXmlNode node in persistNode.ChildNodes)
            {
                if (families.ContainsKey(node.NodeName) == false)
                {
                    families.Add(node.NodeName, _string.Equals(node.InnerText, "True", System.StringComparison.CurrentCulture));
                }
            }

            return families;
        }
        /// <summary>
        /// mm is declared as 0, so it is the default for an uninitialized unit field.
        /// </summary>
        public enum LengthUnitType
        {
            mm = 0,
            inch = 1
        };
    }
}
