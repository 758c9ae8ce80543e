/*
 * Contract for the model that holds the print schema aggregation, part view models, paper sizes
 * and watermark XML for one printer session. Initialize receives every collaborator it uses,
 * IsInitialized reports whether that has happened, and UnInitialize is its counterpart.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex;
using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface ICompositionModel
    {
        IPartViewModelDictionary DicPartViewModel { get; }
        IPrintSchemaAggregation FeatureCompositionModel { get; }
        bool IsInitialized { get; }
        IPrinterExtensionEventArgsBase PrinterExtensionArgs { get; }
        XElement WaterMarksXML { get; set; }
        /// <summary>
        /// This has the same type that IPaperSizeModelFactory.GetPaperSizeModelDictionary returns,
        /// and that factory is one of the arguments to Initialize.
        /// </summary>
        Dictionary<string, IPaperSizeModel> DicPaperSize { get; }

        /// <summary>
        /// Printer destination display name ("Queue display name" description in DesignDoc).
        /// </summary>
        /// <value>
        /// Printer destination display name.
        /// </value>
        string PrinterDestinationDisplayName { get; }

        void Initialize(IPrinterExtensionEventArgsBase args, IUCDEModel ucdeModel, IPrintSchemaAggregation printSchemaAggregation, IPartViewModelDictionary partViewModelDictionary, IPaperSizeModelFactory paperSizeModelFactory);
        void UnInitialize();
    }
}
