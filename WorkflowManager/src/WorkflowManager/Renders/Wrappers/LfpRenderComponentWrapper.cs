/*
 * Forwards every property and method of ILfpRenderComponentWrapper to one LFPRenderingComponent
 * Facade supplied at construction. Properties read and write straight through to that facade, so
 * the wrapper keeps no copy of any setting, and wrappers sharing one facade see each other's
 * changes. The render and query methods hand back the facade's IAsyncOperation objects unchanged,
 * leaving awaiting and error handling to the caller.
 */
using LFPRenderingComponent;
using Windows.Storage.Streams;
using Windows.Foundation;
using WorkflowManager.Renders.Wrappers.Interfaces;

namespace WorkflowManager.Renders.Wrappers
{
    public class LfpRenderComponentWrapper : ILfpRenderComponentWrapper
    {
        /// <summary>
        /// The only state the wrapper holds; every member dereferences it.
        /// </summary>
        Facade _facade;
        /// <summary>
        /// The facade is stored without a null check, so a null facade surfaces as a
        /// NullReferenceException on the first member used.
        /// </summary>
        public LfpRenderComponentWrapper(Facade facade)
        {
            _facade = facade;
        }
        #region Public Properties
        public bool LogToFile { get { return _facade.LogToFile; } set { _facade.LogToFile = value; } }
        public string JobTicket { get { return _facade.JobTicket; } set { _facade.JobTicket = value; } }
        public string ConfigFile { get { return _facade.ConfigFile; } set { _facade.ConfigFile = value; } }
        public string JobName { get { return _facade.JobName; } set { _facade.JobName = value; } }
        public string ApplicationName { get { return _facade.ApplicationName; } set { _facade.ApplicationName = value; } }
        public string PSAVersion { get { return _facade.PSAVersion; } set { _facade.PSAVersion = value; } }
        /// <summary>
        /// The public name differs from the facade member it maps to, PrintCabalities, so a search
        /// for one name will not find the other.
        /// </summary>
        public string PrintCapabilities { get { return _facade.PrintCabalities; } set { _facade.PrintCabalities = value; } }
        public bool DumpBands { get { return _facade.DumpBands; } set { _facade.DumpBands = value; } }
        public int MediaSizeX { get { return _facade.MediaSizeX; } set { _facade.MediaSizeX = value; } }
        public int MediaSizeY { get { return _facade.MediaSizeY; } set { _facade.MediaSizeY = value; } }
        public int BoundingBoxTop { get { return _facade.BoundingBoxTop; } set { _facade.BoundingBoxTop = value; } }
        public int BoundingBoxBottom { get { return _facade.BoundingBoxBottom; } set { _facade.BoundingBoxBottom = value; } }
        public int BoundingBoxLeft { get { return _facade.BoundingBoxLeft; } set { _facade.BoundingBoxLeft = value; } }
        public int BoundingBoxRight { get { return _facade.BoundingBoxRight; } set { _facade.BoundingBoxRight = value; } }
        public double RasterizationMaxMemUsage { get { return _facade.RasterizationMaxMemUsage; } set { _facade.RasterizationMaxMemUsage = value; } }
        public double BandMaxMemUsage { get { return _facade.BandMaxMemUsage; } set { _facade.BandMaxMemUsage = value; } }
        public int RasterizationMaxThreads { get { return _facade.RasterizationMaxThreads; } set { _facade.RasterizationMaxThreads = value; } }
        #endregion

        /// <summary>
        /// The logToFile argument reaches the facade separately from the LogToFile property; this
        /// call does not read or change that property.
        /// </summary>
        public IAsyncOperation<bool> RenderThumbnails(IInputStream input, string folderPath, string jobName, CompletedPageDelegate completedPageDelegate, ReleaseInputStreamDelegate releaseInputStreamDelegate, bool logToFile)
        {
            return _facade.RenderThumbnails(input, folderPath, jobName, completedPageDelegate, releaseInputStreamDelegate, logToFile);
        }

        /// <summary>
        /// The out values come straight from the facade call. The wrapper returns them together
        /// with the operation without waiting for the operation to complete.
        /// </summary>
        public IAsyncOperation<bool> GetTransformations(IInputStream input, out int xDim, out int yDim, out int copies, out int top, out int bottom, out int left, out int right, Actions action, bool isPDFPassThrough)
        {
            return _facade.GetTransformations(input, out xDim, out yDim, out copies, out top, out bottom, out left, out right, action, isPDFPassThrough);
        }

        public IAsyncOperation<bool> RenderXPS(IInputStream input, IOutputStream output, Actions action, bool isPdfPassThrough)
        {
            return _facade.RenderXPS(input, output, action, isPdfPassThrough);
        }

        public void SetIPPCreateJobRequestDelegate(IPPCreateJobRequestDelegate ippCreateJobRequestDelegate)
        {
            _facade.SetIPPCreateJobRequestDelegate(ippCreateJobRequestDelegate);
        }

        public IAsyncOperation<uint> GetXPSNumberPages(IInputStream input)
        {
            return _facade.GetXPSNumberPages(input);
        }
    }
}
