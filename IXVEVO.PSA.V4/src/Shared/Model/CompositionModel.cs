/*
 * Holds the state that the print settings code shares for one session: the printer extension
 * arguments, the print schema aggregation, the part view model dictionary and a paper size
 * dictionary built from the arguments. Initialize stores all of these and sets IsInitialized.
 * UnInitialize sets them back to null and clears the flag. Before Initialize is called,
 * DicPaperSize is an empty dictionary and the other stored properties are null.
 * PrinterDestinationDisplayName is not stored here; it reads the selected destination from the
 * device tab model on each access.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class CompositionModel : ICompositionModel
    {
        #region field

        private IPartViewModelDictionary _DicPartViewModel;
        private IPrintSchemaAggregation _FeatureAggregationModel;
        private IPrinterExtensionEventArgsBase _PrinterExtensionArgs;

        #endregion

        private readonly IDeviceTabModel _deviceTabModel;

        #region constructor

        public CompositionModel(IDeviceTabModel deviceTabModel)
        {
            _deviceTabModel = deviceTabModel;
        }

        #endregion

        #region property

        public IPartViewModelDictionary DicPartViewModel
        {
            get { return _DicPartViewModel; }
        }

        public IPrintSchemaAggregation FeatureCompositionModel
        {
            get { return _FeatureAggregationModel; }
        }

        public bool IsInitialized { get; private set; }

        public IPrinterExtensionEventArgsBase PrinterExtensionArgs
        {
            get { return _PrinterExtensionArgs; }
        }

        public XElement WaterMarksXML { set; get; }
        public Dictionary<string, IPaperSizeModel> DicPaperSize
        {
            get { return _DicPaperSize; }
        }
        /// <summary>
        /// This is evaluated on every read, so it follows the current selection, and it needs the
        /// selected destination model to be set.
        /// </summary>
        public string PrinterDestinationDisplayName => _deviceTabModel.SelectedPrinterDestinationModel.DisplayName;

        /// <summary>
        /// This starts empty so that DicPaperSize is non-null before Initialize runs; after
        /// UnInitialize it becomes null.
        /// </summary>
        private Dictionary<string, IPaperSizeModel> _DicPaperSize=new Dictionary<string, IPaperSizeModel>();
        #endregion

        #region method

        public void Initialize(IPrinterExtensionEventArgsBase args, IUCDEModel ucdeModel,
            IPrintSchemaAggregation printSchemaAggregation, IPartViewModelDictionary partViewModelDictionary, IPaperSizeModelFactory paperSizeModelFactory)
        {
            _PrinterExtensionArgs = args;
            _FeatureAggregationModel = printSchemaAggregation;
            _DicPartViewModel = partViewModelDictionary;
            // This replaces the empty starting dictionary, and the factory reads the custom media
            // sizes from the same args stored above.
            _DicPaperSize = paperSizeModelFactory.GetPaperSizeModelDictionary(args);
            // IsInitialized is set last, after every field has been assigned.
            IsInitialized = true;
        }

        public void UnInitialize()
        {
            _PrinterExtensionArgs = null;
            _FeatureAggregationModel = null;
            _DicPartViewModel = null;
            _DicPaperSize = null;
            IsInitialized = false;
        }

        #endregion
    }
}
