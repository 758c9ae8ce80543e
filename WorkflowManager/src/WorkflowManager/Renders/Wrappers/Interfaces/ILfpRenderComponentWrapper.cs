/*
 * Interface over the LFP rendering component: callers set job, configuration, media and
 * resource-limit properties, then invoke the asynchronous render, thumbnail, transformation and
 * page-count operations, which read WinRT input streams.
 */
using Windows.Foundation;
using Windows.Storage.Streams;
using LFPRenderingComponent;

namespace WorkflowManager.Renders.Wrappers.Interfaces
{
    public interface ILfpRenderComponentWrapper
    {
        bool LogToFile { get; set; }
        string JobTicket { get; set; }
        string ConfigFile { get; set; }
        string JobName { get; set; }
        string ApplicationName { get; set; }
        string PSAVersion { get; set; }
        string PrintCapabilities { get; set; }
        bool DumpBands { get; set; }

        int MediaSizeX { get; set; }
        int MediaSizeY { get; set; }
        int BoundingBoxTop { get; set; }
        int BoundingBoxBottom { get; set; }
        int BoundingBoxLeft { get; set; }
        int BoundingBoxRight { get; set; }

        int RasterizationMaxThreads { get; set; }
        double RasterizationMaxMemUsage { get; set; }
        double BandMaxMemUsage { get; set; }

        IAsyncOperation<bool> RenderXPS(IInputStream input, IOutputStream output, Actions action, bool isPDFPassThrough);

        /// <summary>
        /// Receives callbacks for each completed page and for releasing the input stream, along
        /// with a target folder path and job name.
        /// </summary>
        IAsyncOperation<bool> RenderThumbnails(
            IInputStream input, string folderPath, string jobName,
            CompletedPageDelegate completedPageDelegate,
            ReleaseInputStreamDelegate releaseInputStreamDelegate,
            bool logToFile);

        /// <summary>
        /// Dimensions, copies and bounding box edges come back through out parameters, which the
        /// language requires to be assigned before the method returns; the IAsyncOperation itself
        /// carries only the success flag.
        /// </summary>
        IAsyncOperation<bool> GetTransformations(
            IInputStream input, out int xDim, out int yDim, out int copies, out int top, out int bottom, out int left, out int right, Actions action, bool isPDFPassThrough);

        void SetIPPCreateJobRequestDelegate(IPPCreateJobRequestDelegate ippCreateJobRequestDelegate);

        IAsyncOperation<uint> GetXPSNumberPages(IInputStream input);
    }
}
