/*
 * Declares the WinRT interface that Facade implements by forwarding: four calls returning
 * IAsyncOperation, one callback setter and seventeen read-write properties. The ABI type named in
 * WindowsRuntimeHelperType supplies the marshaling for each member.
 */
using global::LFPRenderingComponent;
using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::Windows.Foundation;
using global::Windows.Storage.Streams;
using global::WinRT;

#pragma warning disable 0108

namespace LFPRenderingComponent
{
    /// <summary>
    /// Internal, so code outside the assembly reaches these members only through the public Facade
    /// class, which names this interface in its ProjectedRuntimeClass attribute.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.LFPRenderingComponent.IFacade))]
    [global::System.Runtime.InteropServices.Guid("F9D82F14-383C-5D8B-B488-CB5A9402B07C")]
    internal interface IFacade
    {
        global::Windows.Foundation.IAsyncOperation<bool> RenderXPS(global::Windows.Storage.Streams.IInputStream input, global::Windows.Storage.Streams.IOutputStream output, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough);
        global::Windows.Foundation.IAsyncOperation<bool> RenderThumbnails(global::Windows.Storage.Streams.IInputStream input, string folderPath, string jobName, global::LFPRenderingComponent.CompletedPageDelegate completedPageDelegate, global::LFPRenderingComponent.ReleaseInputStreamDelegate releaseInputStreamDelegate, bool logToFile);
        /// <summary>
        /// The seven out integers are set by the call itself, before the caller receives the
        /// returned operation; the bool result arrives later through that operation.
        /// </summary>
        global::Windows.Foundation.IAsyncOperation<bool> GetTransformations(global::Windows.Storage.Streams.IInputStream input, out int xDim, out int yDim, out int copies, out int top, out int bottom, out int left, out int right, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough);
        /// <summary>
        /// Takes a callback rather than returning a value; the delegate is marshaled so that native
        /// code can invoke it.
        /// </summary>
        void SetIPPCreateJobRequestDelegate(global::LFPRenderingComponent.IPPCreateJobRequestDelegate ippCreateJobRequestDelegate);
        global::Windows.Foundation.IAsyncOperation<uint> GetXPSNumberPages(global::Windows.Storage.Streams.IInputStream input);
        string ApplicationName { get; set; }
        double BandMaxMemUsage { get; set; }
        int BoundingBoxBottom { get; set; }
        int BoundingBoxLeft { get; set; }
        int BoundingBoxRight { get; set; }
        int BoundingBoxTop { get; set; }
        string ConfigFile { get; set; }
        bool DumpBands { get; set; }
        string JobName { get; set; }
        string JobTicket { get; set; }
        bool LogToFile { get; set; }
        int MediaSizeX { get; set; }
        int MediaSizeY { get; set; }
        string PSAVersion { get; set; }
        string PrintCabalities { get; set; }
        double RasterizationMaxMemUsage { get; set; }
        int RasterizationMaxThreads { get; set; }
    }
}
#pragma warning restore 0108
