using System.Text.Json;
using Windows.ApplicationModel.Background;
using Windows.Graphics.Printing.Workflow;
using Windows.Graphics.Printing3D;
using Windows.Storage.Streams;
using Windows.Foundation;
using WorkflowManager.Workflows;
using WorkflowManager.Interfaces;
using LFPRenderingComponent;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using IXVEVO.PSA.PSALib.Interfaces;
using BIDIManager.Interfaces;

namespace WorkflowManager
{
    /// <summary>
    /// Selects which printer language a renderer produces, and through that which render path it
    /// takes.
    /// </summary>
    public enum PdlOperation
    {
        /// <summary>
        /// Raster PDL
        /// </summary>
        opRaster = 0,
        /// <summary>
        /// PCL6 or PCL3 Gui PDL
        /// </summary>
        opPCL6,
        /// <summary>
        /// PS PDL
        /// </summary>
        opPS,
        /// <summary>
        /// PDF / XPS / DocX (otherwise known as PWG) PDL
        /// </summary>
        opPDF,
        /// <summary>
        /// LFP PDL
        /// </summary>
        opLFP = 99,
        /// <summary>
        /// LFP PDL
        /// </summary>
        opPCL3GuiBertDuneLFP,
        /// <summary>
        /// LFP PDL
        /// </summary>
        opPCL3GuiBertSiriusLFP,
        /// <summary>
        /// LFP PDL
        /// </summary>
        opPCL3GuiAtlasLFP,
        /// <summary>
        /// LFP PDl
        /// </summary>
        opPDFPackageLFP,
        /// <summary>
        /// Only Save As Image (Thumbnails ) LFP PDL
        /// </summary>
        opOnlySaveAsImageLFP

    };
    
}
