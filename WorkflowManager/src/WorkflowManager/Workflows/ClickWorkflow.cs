using BIDIManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage;
using WorkflowManager.Renders.Wrappers.Interfaces;
using WorkflowManager.Workflows.Interfaces;

namespace WorkflowManager.Workflows
{
    public class ClickWorkflow : IAddOnWorkflow
    {
        private readonly IPSALogger _log;
        private readonly IPathWrapper _path;
        private readonly IFileSystemManager _fileMan;
        private readonly IStorageFolderWrapper _storageFolder;
        private readonly IBIDIManager _bidiManager;
        private readonly ILfpRenderComponentWrapper _lfpRenderComponent;
        private readonly IGuidWrapper _guid;
        /// <summary>
        /// Passed unchanged as the last argument of RenderThumbnails; defaults to false when the
        /// constructor is called without it.
        /// </summary>
        private readonly bool _isLogEnabled;
        private readonly IBgProcessMessageBus _bgProcessMessageBus;
        private readonly IStringWrapper _string;
        private readonly IVersionWrapper _version;
        /// <summary>
        /// Time of the last silent launch request. Starting at MinValue makes the first
        /// PrepareAddOn call always send, and together with _delayBetweenCalls it allows at most
        /// one silent request per ten seconds.
        /// </summary>
        private DateTime _lastSilentCall = DateTime.MinValue;
        private readonly TimeSpan _delayBetweenCalls = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Set only by Init and read by DoPreRenderWork. If Init was not called, GeneratePDF throws
        /// when it reads the job title, SendToClick catches that and returns false, and
        /// DoPreRenderWork reports Failure.
        /// </summary>
        private IPdlModificationEventArgsWrapper _pdlModificationArgs;
        /// <summary>
        /// Budget that GetStringName keeps for temp path, job name, extension and reserved
        /// characters together; longer job names are cut to fit.
        /// </summary>
        private const int PATH_MAX_LENGTH = 255;
        /// <summary>
        /// Limit for the numeric suffix loop in GetStringName; once the counter reaches it, an
        /// IOException is thrown instead of returning a path.
        /// </summary>
        private const int MAX_FILENAME_RETRIES = 10000;
        /// <summary>
        /// Only used when MessageUI is called with waitUIThread false; every call in this class
        /// uses the default true, which passes 0 to SendRequest.
        /// </summary>
        private const int MESSAGE_UI_TIMEOUT_MS = 500;
        private const int PDF_EXTENSION_LENGTH = 4; // Length of ".pdf"
        /// <summary>
        /// Passed by GetValidThumbnailName as extraChars, so six characters of the 255-character
        /// budget stay free when the thumbnail name is built.
        /// </summary>
        private const int MAX_THUMBNAIL_COUNTER_DIGITS = 6; // Maximum digits for counter

        // Printer IP mapping for localhost scenarios
        private static readonly string[] LocalhostRepresentations = { "localhost", "127.0.0.1", "::1" };
        /// <summary>
        /// GetDemoIP picks the first key that appears, case-sensitively, inside the model string
        /// from the device ID, and its value replaces a localhost network address in the job JSON.
        /// Some keys are contained in longer keys, so one model can match several entries, and the
        /// pick then depends on the dictionary's enumeration order.
        /// </summary>
        private static readonly Dictionary<string, string> DemoPrinterIPMap = new Dictionary<string, string>
        {
            { "HP Designjet Z5200 44in PostScript", "demo://z5200" },
            { "HP Designjet Z2100 24in Photo", "demo://z2100" },
            { "HP PageWide XL 4000PS", "demo://pw4000" },
            { "HP DesignJet Z5600 PostScript", "demo://z5600" },
            { "HP DesignJet T830 24-in MFP", "demo://t830-24in" },
            { "HP DesignJet T830 MFP", "demo://t830" },
            { "HP Designjet T1530 MFP", "demo://t1530" },
            { "HP Designjet T3500 MFP", "demo://t3500" },
            { "HP Designjet T520 24 in", "demo://t520-24in" },
            { "HP Designjet T1700 dr", "demo://t1700dr" },
            { "HP Designjet Z6800 60 inches", "demo://z6800-60in" },
            { "HP PageWide XL 4500PS", "demo://pw4500" },
            { "HP PageWide XL 5000PS", "demo://pw5000" },
            { "HP PageWide XL 5100PS", "demo://pw5100" },
            { "HP DesignJet Z6 44in", "demo://z6" },
            { "HP DesignJet Z9 44in", "demo://z9" },
            { "HP DesignJet Z6810 42-in", "demo://z6810" },
            { "HP DesignJet Z9 44in dr", "demo://z9dr" },
            { "HP PageWide XL 4100PS", "demo://pw4100" },
            { "HP PageWide XL 4600PS", "demo://pw4600" },
            { "HP DesignJet T1600 Printer", "demo://t1600" },
            { "HP DesignJet XL 3600 PS MFP", "demo://t3600" },
            { "HP DesignJet T650 36-in", "demo://t650" },
            { "HP PageWide XL 3920 PS", "demo://pw3920" },
            { "HP DesignJet Z9 Pro 64in PS", "demo://z9Pro" },
            { "HP DesignJet T850", "demo://t850" },
            { "HP DesignJet T950", "demo://t950" },
            { "HP DesignJet Smart Tank T908", "demo://t908" },
            { "HP DesignJet XL 3800", "demo://t3800" },
        };
        /// <summary>
        /// Fallback name used when the job title is blank or when nothing is left after invalid
        /// characters are removed.
        /// </summary>
        private const string DEFAULT_DOCUMENT_NAME = "document";
        /// <summary>
        /// Returned by GetDemoIP when no key matches the model or when the lookup throws.
        /// </summary>
        private const string DEFAULT_DEMO_IP = "demo://t950";
        /// <summary>
        /// Lowest receiver version for which ConvertXPStoPDF starts thumbnail rendering; lower
        /// versions get only the PDF and the job JSON.
        /// </summary>
        private readonly Version _clickThumbnailVersion = new Version(4, 6, 0, 0);
        /// <summary>
        /// Returned by CheckClickVersion when the reply is blank or cannot be parsed; it is below
        /// _clickThumbnailVersion, so thumbnails are then skipped.
        /// </summary>
        private readonly Version _zeroVersion = new Version(0, 0, 0, 0);

        /// <summary>
        /// Only stores the dependencies. The logger is used at once, before any other field is
        /// assigned, so it must be non-null here even though later methods also use _log?. calls.
        /// </summary>
        public ClickWorkflow(IPSALogger logger, IPathWrapper path, IFileSystemManager fileman, IStorageFolderWrapper storageFolder,
            IBIDIManager bidiManager, IBgProcessMessageBus bgProcessMessageBus, IStringWrapper s, 
            ILfpRenderComponentWrapper lfpRenderComponent, IGuidWrapper guid, IVersionWrapper version, bool isLogEnabled = false)
        {
            _log = logger;
            _log.I("ClickWorkflow render will be called");

            _path = path;
            _fileMan = fileman;
            _storageFolder = storageFolder;
            _bidiManager = bidiManager;
            _bgProcessMessageBus = bgProcessMessageBus;
            _string = s;
            _lfpRenderComponent = lfpRenderComponent;
            _guid = guid;
            _version = version;
            _isLogEnabled = isLogEnabled;
        }

        #region IAddOnWorkflow

        public void Init(IPdlModificationEventArgsWrapper pdlModificationArgs)
        {
            // The same argument object is used for the PDF, the job JSON and the thumbnails of the
            // next DoPreRenderWork call.
            _pdlModificationArgs = pdlModificationArgs;
        }

        public void PrepareAddOn(CancellationToken cancellationToken = default)
        {
            // Goes through the throttle in LaunchClickSilent, so calls that come less than ten
            // seconds apart send nothing, and the reply is never checked.
            LaunchClickSilent(cancellationToken);
        }

        public bool GetStatus(CancellationToken cancellationToken = default)
        {
            // True only when the reply to GetPreviewStatus contains the text true.
            return GetPreviewStatus(cancellationToken);
        }

        public bool SetStatus(bool status, CancellationToken cancellationToken = default, bool isVirtualPrinter = false)
        {
            // The request text is the command name with the flag glued to it, for example status
            // false on a normal printer gives SetPreviewStatusfalse.
            return SetPreviewStatus(status, cancellationToken, isVirtualPrinter);
        }

        /// <summary>
        /// Runs the whole hand-off before rendering. A cancelled job returns Success rather than
        /// Failure, so cancellation is not reported as an error; the result depends only on
        /// SendToClick.
        /// </summary>
        public WorkflowResult DoPreRenderWork(bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                _log.I(() => "Cancellation has been requested, finishing DoPreRenderWork ");
                return WorkflowResult.Success;
            }
            // The reply to the --processing notice is ignored; the job continues even if the
            // receiver did not answer true.
            StartClickWithParam("--processing", cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                _log.I(() => "Cancellation has been requested, finishing DoPreRenderWork ");
                return WorkflowResult.Success;
            }

            // Failure is returned when SendToClick catches any exception or when the receiver's
            // reply to the JSON path lacks true.
            var sendToClick = SendToClick(_pdlModificationArgs, isPDFPassthrough, jobTimer, cancellationToken);
            return sendToClick ? WorkflowResult.Success : WorkflowResult.Failure;
        }

        public WorkflowResult DoPostRenderWork(bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default)
        {
            // No work follows rendering; the preview data was already sent in DoPreRenderWork.
            return WorkflowResult.Success;
        }

        public void TryMakeAddOnAvailableAsync(CancellationToken cancellationToken = default, bool mandatory = false)
        {
            // Runs synchronously: it only posts a window notification, InstallClickMandatory when
            // mandatory is set and InstallClick otherwise.
            InstallClick(cancellationToken, mandatory);
        }
        #endregion


        #region private methods
        private bool StartClickWithParam(string param, CancellationToken cancellationToken = default)
        {
            return MessageUI($"hppreview://{param}", cancellationToken);
        }

        /// <summary>
        /// Writes the PDF, writes the job JSON that points to it, then sends the JSON path. Any
        /// exception from these steps, including the wrapped ones thrown by conversion or copying,
        /// ends in false.
        /// </summary>
        private bool SendToClick(IPdlModificationEventArgsWrapper args, bool isPdfPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default)
        {
            _log.I("SendToClick called");
            try
            {

                // A fresh GUID string is the job id in the JSON and, through ConvertXPStoPDF, part
                // of each thumbnail name; the PDF name itself comes from the job title.
                var temporaryFile = _guid.GetNewGuidString();
                var filePath = GeneratePDF(args, temporaryFile, isPdfPassthrough, cancellationToken);
                var jsonPath = GenerateJsonFile(args, temporaryFile, filePath, jobTimer);
                _log.I($"SendToClick Message: hppreview://file:///" + jsonPath);
                return MessageUI($"hppreview://file:///" + jsonPath, cancellationToken);
            }
            catch (Exception ex)
            {
                _log.E("SendToClick failed with exception:", ex);
            }
            return false;
        }

        private void LaunchClickSilent(CancellationToken cancellationToken = default)
        {
            // Example: a call at 0 s sends and records the time, a call at 5 s sends nothing, and
            // a call at 11 s sends again.
            if (DateTime.Now - _lastSilentCall > _delayBetweenCalls)
            {
                _lastSilentCall = DateTime.Now;
                MessageUI("hppreview://--silent", cancellationToken);
            }
        }

        private bool GetPreviewStatus(CancellationToken cancellationToken = default)
        {
            return MessageUI("GetPreviewStatus", cancellationToken);
        }

        private bool SetPreviewStatus(bool status, CancellationToken cancellationToken = default, bool isVirtualPrinter = false)
        {
            return MessageUI((isVirtualPrinter ? "SetPreviewStatusVirtualPrinter" : "SetPreviewStatus") + (status ? "true" : "false"), cancellationToken);
        }

        /// <summary>
        /// Same reply rule as the other requests: true only when the reply contains true.
        /// </summary>
        private bool DisableMultiPagePreview(CancellationToken cancellationToken = default)
        {
            return MessageUI("HooksDisableMultiPagePreview", cancellationToken);
        }

        private void InstallClick(CancellationToken cancellationToken = default, bool mandatory = false)
        {
            // Unlike MessageUI requests, this notification returns no reply, so nothing reports
            // whether installation started.
            _bgProcessMessageBus.SendWindowNotification(mandatory ? "InstallClickMandatory" : "InstallClick", cancellationToken);
            _log.I("InstallClick notification sent");
        }

        /// <summary>
        /// Picks a unique temp PDF path from the job title, then fills it by copying the PDF
        /// content directly or by converting XPS, and returns that path.
        /// </summary>
        private string GeneratePDF(IPdlModificationEventArgsWrapper args, string id, bool isPdfPassthrough, CancellationToken cancellationToken = default)
        {
            _log.I("GeneratePDF called " + args);
            // Both branches write to this path; the id is used only by the XPS branch for the
            // thumbnail names.
            var filePath = GetValidClickPdfFileName(args.ConfigurationJobTitle);
            if (isPdfPassthrough)
            {
                CopyPDFPassthrouhgFile(args, filePath, cancellationToken);
            }
            else
            {
                ConvertXPStoPDF(args, id, filePath, cancellationToken);
            }
            _log.I("GeneratePDF end " + filePath);
            return filePath;
        }

        /// <summary>
        /// Converts the XPS job to a PDF at filePath and, for new enough receivers, renders
        /// thumbnails at the same time. Every failure, including cancellation, is logged and
        /// rethrown as InvalidOperationException, and any thumbnail render still running is
        /// cancelled first.
        /// </summary>
        private void ConvertXPStoPDF(IPdlModificationEventArgsWrapper args, string id, string filePath, CancellationToken cancellationToken = default)
        {
            // Validate parameters
            if (args == null)
            {
                _log.E("ConvertXPStoPDF: args parameter is null");
                throw new ArgumentNullException(nameof(args), "PDL modification event args cannot be null");
            }

            if (_string.IsNullOrWhiteSpace(id))
            {
                _log.E("ConvertXPStoPDF: id parameter is null or empty");
                throw new ArgumentException("ID cannot be null or empty", nameof(id));
            }

            if (_string.IsNullOrWhiteSpace(filePath))
            {
                _log.E("ConvertXPStoPDF: filePath parameter is null or empty");
                throw new ArgumentException("File path cannot be null or empty", nameof(filePath));
            }

            cancellationToken.ThrowIfCancellationRequested();

            _log.I($"ConvertXPStoPDF called - ID: {id}, FilePath: {filePath}");

            var stopwatch = new Stopwatch();
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var previewRenderTask = default(Windows.Foundation.IAsyncOperation<bool>);

            try
            {
                // Check Click version and determine thumbnail generation
                var clickVersion = CheckClickVersion();
                _log.I($"GenerateThumbnails: Click version {clickVersion}, required version {_clickThumbnailVersion}");

                cancellationToken.ThrowIfCancellationRequested();

                // With an old or unknown version, the completion source is set right away, so the
                // wait below returns at once and no thumbnails are made.
                if (clickVersion < _clickThumbnailVersion)
                {
                    // Skip thumbnail generation for older versions
                    taskCompletionSource.SetResult(true);
                    _log.I($"GenerateThumbnails: Click version {clickVersion} is below required {_clickThumbnailVersion}, skipping thumbnail generation");
                }
                else
                {
                    // Generate thumbnails in parallel
                    _log.I("ConvertXPStoPDF: Starting thumbnail generation concurrently with PDF conversion");
                    // GenerateThumbnails sets the completion source when the renderer calls its
                    // release callback, when the render task ends, or when starting fails; in the
                    // last case it also throws, which fails the whole conversion.
                    previewRenderTask = GenerateThumbnails(args, id, filePath, stopwatch, taskCompletionSource, cancellationToken);
                }

                cancellationToken.ThrowIfCancellationRequested();

                _log.I($"ConvertXPStoPDF: Opening file for writing: {filePath}");
                using (var stream = _fileMan.OpenWrite(filePath))
                {
                    if (stream == null)
                    {
                        _log.E($"ConvertXPStoPDF: Failed to open file stream for {filePath}");
                        throw new InvalidOperationException($"Unable to open file for writing: {filePath}");
                    }

                    // Blocks until the completion source is set, so the XPS conversion never
                    // starts before the thumbnail renderer has released or ended. A cancelled
                    // token throws OperationCanceledException here, which the general handler
                    // below wraps.
                    taskCompletionSource.Task.Wait(cancellationToken);

                    _log.I("ConvertXPStoPDF: Getting source content input stream");
                    // The source stream is fetched only after the wait; GenerateThumbnails fetched
                    // its own stream from the same arguments earlier.
                    var contentStream = args.GetSourceContentInputStream();
                    if (contentStream == null)
                    {
                        _log.E("ConvertXPStoPDF: Source content input stream is null");
                        throw new InvalidOperationException("Source content input stream cannot be null");
                    }

                    cancellationToken.ThrowIfCancellationRequested();

                    _log.I("ConvertXPStoPDF: Starting PDL conversion from XPS to PDF");
                    using (var externalStream = stream.AsOutputStream())
                    {
                        // The output stream adapter is disposed right after ConvertPdl returns,
                        // while the file stream stays open until the outer using ends.
                        args.ConvertPdl(Windows.Graphics.Printing.Workflow.PrintWorkflowPdlConversionType.XpsToPdf, contentStream, externalStream);
                    }

                    _log.I("ConvertXPStoPDF: PDL conversion completed successfully");
                }

                // Check if thumbnail generation is still running and cancel if needed
                if (previewRenderTask != null)
                {
                    // Any status other than Completed, Error or Canceled means the render is still
                    // running; cancelling it stops further page callbacks, each of which would
                    // write a JSON file and message the receiver.
                    var renderStatus = previewRenderTask.Status;
                    if (renderStatus != Windows.Foundation.AsyncStatus.Completed &&
                        renderStatus != Windows.Foundation.AsyncStatus.Error &&
                        renderStatus != Windows.Foundation.AsyncStatus.Canceled)
                    {
                        _log.I("ConvertXPStoPDF: Cancelling incomplete thumbnail generation");
                        previewRenderTask.Cancel();
                    }
                }

                // This stopwatch is also the page timer of GenerateThumbnails; when thumbnails
                // were skipped it was never started, so the logged time is 0 ms.
                stopwatch.Stop();
                _log.I($"ConvertXPStoPDF completed successfully - Elapsed time: {stopwatch.ElapsedMilliseconds}ms");
            }
            catch (TimeoutException tex)
            {
                // Same cleanup as the general handler below, but with a timeout message on the
                // rethrown exception.
                if (stopwatch.IsRunning)
                {
                    stopwatch.Stop();
                }
                _log.E($"ConvertXPStoPDF timed out for file {filePath}: {tex.Message}", tex);

                // Cancel thumbnail task if it's still running
                try
                {
                    if (previewRenderTask != null)
                    {
                        var renderStatus = previewRenderTask.Status;
                        if (renderStatus != Windows.Foundation.AsyncStatus.Completed &&
                            renderStatus != Windows.Foundation.AsyncStatus.Error &&
                            renderStatus != Windows.Foundation.AsyncStatus.Canceled)
                        {
                            previewRenderTask.Cancel();
                            _log.I("ConvertXPStoPDF: Thumbnail generation cancelled due to timeout");
                        }
                    }
                }
                catch (Exception ex2)
                {
                    _log.E($"ConvertXPStoPDF: Error cancelling thumbnails: {ex2.Message}");
                }

                // The caller always receives InvalidOperationException, with the TimeoutException
                // kept as the inner exception.
                throw new InvalidOperationException($"XPS to PDF conversion timed out for file: {filePath}", tex);
            }
            catch (Exception ex)
            {
                // Stops the timer and cancels any running thumbnail render before rethrowing, so a
                // failed conversion leaves no render producing pages. Errors while cancelling are
                // only logged, so the original failure is the one rethrown.
                if (stopwatch.IsRunning)
                {
                    stopwatch.Stop();
                }
                _log.E($"ConvertXPStoPDF failed for file {filePath}: {ex.Message}", ex);

                // Cancel thumbnail task if it's still running
                try
                {
                    if (previewRenderTask != null)
                    {
                        var renderStatus = previewRenderTask.Status;
                        if (renderStatus != Windows.Foundation.AsyncStatus.Completed &&
                            renderStatus != Windows.Foundation.AsyncStatus.Error &&
                            renderStatus != Windows.Foundation.AsyncStatus.Canceled)
                        {
                            previewRenderTask.Cancel();
                            _log.I("ConvertXPStoPDF: Thumbnail generation cancelled due to error");
                        }
                    }
                }
                catch (Exception ex2)
                {
                    _log.E($"ConvertXPStoPDF: Error cancelling thumbnails: {ex2.Message}");
                }

                throw new InvalidOperationException($"Failed to convert XPS to PDF for file: {filePath}", ex);
            }
        }

        /// <summary>
        /// Copies the job's PDF content file unchanged to filePath by splitting that path into
        /// folder and file name and copying through the storage API. Every failure is rethrown as
        /// InvalidOperationException.
        /// </summary>
        private void CopyPDFPassthrouhgFile(IPdlModificationEventArgsWrapper args, string filePath, CancellationToken cancellationToken = default)
        {
            _log.I($"CopyPDFPassthrouhgFile called - FilePath: {filePath}");

            try
            {
                // Validate parameters
                if (args == null)
                {
                    _log.E("CopyPDFPassthrouhgFile: args parameter is null");
                    throw new ArgumentNullException(nameof(args));
                }

                if (_string.IsNullOrWhiteSpace(filePath))
                {
                    _log.E("CopyPDFPassthrouhgFile: filePath parameter is null or empty");
                    throw new ArgumentException("File path cannot be null or empty", nameof(filePath));
                }

                cancellationToken.ThrowIfCancellationRequested();

                // The storage copy needs a folder object and a target name instead of a full path,
                // so both parts must be non-blank.
                var path = _path.GetDirectoryName(filePath);
                var name = _path.GetFileName(filePath);

                if (_string.IsNullOrWhiteSpace(path))
                {
                    _log.E($"CopyPDFPassthrouhgFile: Invalid directory path extracted from: {filePath}");
                    throw new ArgumentException($"Unable to extract valid directory from file path: {filePath}");
                }

                if (_string.IsNullOrWhiteSpace(name))
                {
                    _log.E($"CopyPDFPassthrouhgFile: Invalid file name extracted from: {filePath}");
                    throw new ArgumentException($"Unable to extract valid file name from file path: {filePath}");
                }

                _log.I($"CopyPDFPassthrouhgFile: Directory: {path}, FileName: {name}");

                // Get content file
                Task<IStorageFile> fileTask = args.GetContentFileAsync().AsTask();

                // Get folder from path
                Task<IStorageFolder> folder = _storageFolder.GetFolderFromPathAsync(path).AsTask();

                // Wait for both operations
                var tasks = new Task[] { folder, fileTask };
                // Waits for the content file and the folder lookup together; a fault in either
                // surfaces as an AggregateException, handled below.
                Task.WaitAll(tasks);

                var thumbnailFile = fileTask.Result;
                var imageDir = folder.Result;

                if (thumbnailFile == null)
                {
                    _log.E("CopyPDFPassthrouhgFile: Content file is null");
                    throw new InvalidOperationException("Failed to get content file from args");
                }

                if (imageDir == null)
                {
                    _log.E($"CopyPDFPassthrouhgFile: Folder is null for path: {path}");
                    throw new InvalidOperationException($"Failed to get folder from path: {path}");
                }

                cancellationToken.ThrowIfCancellationRequested();

                // Copy file
                _log.I($"CopyPDFPassthrouhgFile: Starting file copy operation");
                // An existing file with the same name is overwritten; the token cancels both the
                // copy and the wait.
                thumbnailFile.CopyAsync(imageDir, name, NameCollisionOption.ReplaceExisting).AsTask(cancellationToken).Wait(cancellationToken);

                _log.I($"CopyPDFPassthrouhgFile completed successfully - File copied to: {filePath}");
            }
            catch (AggregateException aex)
            {
                _log.E($"CopyPDFPassthrouhgFile failed with aggregate exception for file {filePath}: {aex.Message}", aex);
                // The first inner exception, not the aggregate wrapper, becomes the cause, so
                // callers see the real storage error.
                throw new InvalidOperationException($"Failed to copy PDF passthrough file to: {filePath}", aex.InnerException ?? aex);
            }
            catch (Exception ex)
            {
                _log.E($"CopyPDFPassthrouhgFile failed for file {filePath}: {ex.Message}", ex);
                throw new InvalidOperationException($"Failed to copy PDF passthrough file to: {filePath}", ex);
            }
        }

        /// <summary>
        /// Turns a job title into a unique temp PDF path. Example: C:\Docs\My Plan.PDF keeps My
        /// Plan.PDF after the last backslash, drops .PDF, loses the space to give MyPlan, and
        /// becomes the temp path plus MyPlan.pdf, or MyPlan_1.pdf when that file exists.
        /// </summary>
        private string GetValidClickPdfFileName(string temporaryFile)
        {
            _log.I($"GetValidClickPdfFileName called - Input: {temporaryFile}");

            try
            {
                // Validate input
                if (_string.IsNullOrWhiteSpace(temporaryFile))
                {
                    temporaryFile = DEFAULT_DOCUMENT_NAME;
                }

                List<char> invalidChars = _path.GetInvalidFileNameChars().ToList();
                // Spaces are removed along with the characters the path wrapper reports as invalid
                // in file names.
                invalidChars.Add(' ');

                // Find the last slash and extract the filename
                var lastIndex = temporaryFile.LastIndexOf('\\');
                // Only a backslash splits the title; when it is the last character nothing is cut,
                // and the text is left for the character removal below.
                if (lastIndex >= 0 && lastIndex < temporaryFile.Length - 1)
                {
                    temporaryFile = temporaryFile.Substring(lastIndex + 1);
                    _log.I($"GetValidClickPdfFileName: Extracted filename after slash: {temporaryFile}");
                }

                // Eliminate .pdf if exists already
                if (temporaryFile.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    // The extension is matched without regard to case, so .PDF and .pdf are both
                    // removed before the lower-case .pdf is added back.
                    temporaryFile = temporaryFile.Substring(0, temporaryFile.Length - PDF_EXTENSION_LENGTH);
                    _log.I($"GetValidClickPdfFileName: Removed .pdf extension: {temporaryFile}");
                }

                // Eliminate all characters that are not allowed in file names
                foreach (var invalidChar in invalidChars)
                {
                    temporaryFile = temporaryFile.Replace(invalidChar.ToString(), $"{string.Empty}");
                }

                // Ensure we still have a valid filename after cleanup
                if (_string.IsNullOrWhiteSpace(temporaryFile))
                {
                    // Example: a title made only of spaces and invalid characters ends up blank
                    // and is replaced by the default name.
                    temporaryFile = DEFAULT_DOCUMENT_NAME;
                }

                // Get unique file name
                temporaryFile = GetStringName(temporaryFile, ".pdf");

                _log.I($"GetValidClickPdfFileName: Final result: {temporaryFile}");
                return temporaryFile;
            }
            catch (Exception ex)
            {
                _log.E($"GetValidClickPdfFileName failed for input {temporaryFile}: {ex.Message}", ex);
                // Any failure, including the length and retry errors from GetStringName, reaches
                // the caller as InvalidOperationException.
                throw new InvalidOperationException($"Failed to generate valid PDF filename from: {temporaryFile}", ex);
            }
        }

        /// <summary>
        /// Builds the base name handed to the thumbnail renderer from the PDF path and the job id,
        /// with the page suffix and extension removed.
        /// </summary>
        private string GetValidThumbnailName(string validClickPdfFileName, string id)
        {
            _log.I($"GetValidThumbnailName called - FileName: {validClickPdfFileName}, ID: {id}");
            string tiffThumbNail = string.Empty;

            try
            {
                // Remove .pdf if exists already
                int pdfIndex = validClickPdfFileName.LastIndexOf(".pdf", StringComparison.OrdinalIgnoreCase);
                if (pdfIndex >= 0)
                {
                    // Everything from the last .pdf onward is cut, so the remaining path still
                    // includes its folder part.
                    validClickPdfFileName = validClickPdfFileName.Remove(pdfIndex);
                }

                // Add job and page information
                string pageCounter = "_Job_" + id;
                string fileExtension = "_Page_1.tiff";

                // Get unique file name
                tiffThumbNail = GetStringName(validClickPdfFileName, pageCounter + fileExtension, MAX_THUMBNAIL_COUNTER_DIGITS);
                // GetStringName returns a full temp path; only the file name part is kept. A
                // collision suffix goes before the job part, for example
                // MyPlan_1_Job_abc_Page_1.tiff.
                tiffThumbNail = _path.GetFileName(tiffThumbNail);

                // Eliminate the page suffix and extension from the thumbnail name
                if (tiffThumbNail.Length < fileExtension.Length)
                {
                    _log.E($"GetValidThumbnailName: Thumbnail name '{tiffThumbNail}' is shorter than extension '{fileExtension}'");
                    throw new InvalidOperationException($"Invalid thumbnail name generated: '{tiffThumbNail}' is shorter than extension '{fileExtension}'");
                }

                // Cuts the 12-character _Page_1.tiff, so MyPlan_Job_abc_Page_1.tiff becomes
                // MyPlan_Job_abc.
                tiffThumbNail = tiffThumbNail.Remove(tiffThumbNail.Length - fileExtension.Length);

                _log.I($"GetValidThumbnailName: Final thumbnail name: {tiffThumbNail}");
            }
            catch (Exception ex)
            {
                _log.E($"GetValidThumbnailName failed with exception: {ex.Message}", ex);
                throw new InvalidOperationException($"Failed to generate valid thumbnail name for {validClickPdfFileName}", ex);
            }

            _log.I($"GetValidThumbnailName end - returning: {tiffThumbNail}");
            return tiffThumbNail;
        }

        /// <summary>
        /// Reads the print settings shared by the job JSON and the page JSON files. Any failure is
        /// rethrown as InvalidOperationException, so the out values are never used half-set.
        /// </summary>
        public void GetJobValues(IPdlModificationEventArgsWrapper args, out int copies, out string queue, out double width, out double height, out string fileName, out string network, out string filePrintApp, out bool collate)
        {
            _log.I("GetJobValues called");
            try
            {
                // Copies and media size are read straight from the job arguments; the size is
                // converted to inches below.
                copies = args.Copies;

                int mediaSizeWidth = args.MediaSizeWidth;
                int mediaSizeHeight = args.MediaSizeHeight;

                // Filename
                fileName = Path.GetFileName(args.ConfigurationJobTitle);

                // Size in inches
                width = Math.Round(mediaSizeWidth / 1000.0, 2);
                // Divides by 1000 and rounds to two decimals, for example 36000 gives 36 and 23386
                // gives 23.39.
                height = Math.Round(mediaSizeHeight / 1000.0, 2);

                // APP Name
                filePrintApp = args.SourceAppDisplayName;

                // Virtual-printer jobs have no printer queue or network address, so both fields
                // are sent empty.
                if (args is VirtualPrinterDataAvailableArgsModificationWrapper)
                {
                    queue = string.Empty;
                    network = string.Empty;
                }
                else
                {
                    queue = args.GetPrinterName();
                    network = args.DnsSafeHost;// printerIP
                    // A localhost host name is replaced by a demo address chosen from the printer
                    // model; any other host passes through unchanged.
                    network = GetPrinterIP(network);
                }

                // Determine if User has selected collation for the document.
                string collateName = args.CollateName;
                // True only when the chosen collation name equals the Collated keyword's local
                // name; any other or missing value means false.
                collate = collateName == IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.Collated.LocalName;
            }
            catch (Exception ex)
            {
                _log.E($"GetJobValues failed with exception: {ex.Message}");
                throw new InvalidOperationException("Failed to extract job values from print workflow args", ex);
            }
            _log.I("GetJobValues end");
        }

        /// <summary>
        /// Writes the whole-job JSON, with UsePDF false, that points the receiver at the finished
        /// PDF, and returns the JSON path. The id parameter gets the job GUID and temporaryFile
        /// gets the PDF path.
        /// </summary>
        private string GenerateJsonFile(IPdlModificationEventArgsWrapper args, string id, string temporaryFile, Stopwatch jobTimer)
        {
            _log.I("GenerateJsonFile called " + temporaryFile);
            GetJobValues(args, 
                out int copies, 
                out string queue, 
                out double width, 
                out double height, 
                out string filename, 
                out string network, 
                out string filePrintApp, 
                out bool collate);

            // Elapsed is sent as a string of milliseconds, or "0" when no job timer was given.
            var jsonText = JsonSerializer.Serialize(new
            {
                JobId = id,
                Network = network,
                Queue = queue,
                TempPath = temporaryFile,
                FileName = filename,
                Copies = copies,
                Collate = collate,
                Size = new { Width = width, Height = height },
                LocaleApp = filePrintApp,
                Elapsed = jobTimer?.ElapsedMilliseconds.ToString() ?? "0",
                UsePDF = false
            });

            // Each job gets its own file: hooks.json in the temp folder, or hooks_1.json and so on
            // when earlier files still exist.
            var filePath = GetStringName("hooks", ".json");
            _fileMan.WriteAllText(filePath, jsonText);
            _log.I("GenerateJsonFile ended " + filePath);
            return filePath;
        }


        /// <summary>
        /// Writes the JSON for one rendered thumbnail page, with page number, page count, the page
        /// file as TempPath, and UsePDF true, and returns its unique hooks path.
        /// </summary>
        private string GeneratePageJsonFile(string id, int page, int pages, string temporaryFile, int copies, string queue, double width, double height, string filename, string network, string filePrintApp, bool collate, Stopwatch jobTimer)
        {
            _log.I("GeneratePageJsonFile called " + temporaryFile);
            var jobPage = string.Empty;

            try
            {
                var jsonText = JsonSerializer.Serialize(new
                {
                    JobId = id,
                    Page = page,
                    Pages = pages,
                    Network = network,
                    Queue = queue,
                    TempPath = temporaryFile,
                    FileName = filename,
                    Copies = copies,
                    Collate = collate,
                    Size = new { Width = width, Height = height },
                    LocaleApp = filePrintApp,
                    Elapsed = jobTimer?.ElapsedMilliseconds.ToString() ?? "0",
                    UsePDF = true
                });

                // Same naming as the whole-job JSON, so page and job files share the hooks_n.json
                // sequence.
                jobPage = GetStringName("hooks", ".json");
                _fileMan.WriteAllText(jobPage, jsonText);
            }
            catch (Exception ex)
            {
                _log.E($"GeneratePageJsonFile failed with exception for file {temporaryFile}: {ex.Message}", ex);
                // The page and page count are kept in the message; the per-page callback in
                // GenerateThumbnails catches this and reports false.
                throw new InvalidOperationException($"Failed to generate page JSON file for page {page} of {pages}, file: {temporaryFile}", ex);
            }

            _log.I($"GeneratePageJsonFile ended {jobPage}");
            return jobPage;
        }

        private bool IsLocalhost(string printerIP)
        {
            try
            {
                if (_string.IsNullOrWhiteSpace(printerIP))
                {
                    _log?.I("IsLocalhost: Printer IP is null or empty, returning false");
                    return false;
                }

                var isLocalhost = LocalhostRepresentations.Any(rep =>
                    printerIP.Trim().Contains(rep, StringComparison.OrdinalIgnoreCase));

                _log?.I($"IsLocalhost: IP '{printerIP.Trim()}' is localhost: {isLocalhost}");
                return isLocalhost;
            }
            catch (Exception ex)
            {
                _log?.E($"IsLocalhost failed for IP {printerIP}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns the address unchanged unless it is localhost; a localhost address becomes a demo
        /// address when the device ID yields a model, and errors return the input.
        /// </summary>
        private string GetPrinterIP(string printerIp)
        {
            _log?.I("GetPrinterIP called - Input IP: " + printerIp);

            try
            {
                if (!IsLocalhost(printerIp))
                {
                    _log?.I("GetPrinterIP: Returning IP: " + printerIp);
                    return printerIp;
                }

                _log?.I("GetPrinterIP: Printer IP is localhost, using demo IP.");
                // The model comes from the BIDI device ID, not from the job arguments.
                var model = GetPrinterModel();

                if (_string.IsNullOrWhiteSpace(model))
                {
                    _log?.I("GetPrinterIP: No printer model found, returning original IP");
                    return printerIp;
                }

                // Never blank: GetDemoIP falls back to the default demo address.
                var demoIP = GetDemoIP(model);
                _log?.I($"GetPrinterIP: Resolved demo IP: {demoIP} for model: {model}");
                return demoIP;
            }
            catch (Exception ex)
            {
                _log?.E($"GetPrinterIP failed: {ex.Message}", ex);
                return printerIp; // Return original on error
            }
        }

        /// <summary>
        /// Looks up the demo address for a model and falls back to DEFAULT_DEMO_IP when no key
        /// matches or the lookup throws.
        /// </summary>
        private string GetDemoIP(string model)
        {
            _log?.I($"GetDemoIP called - Model: {model}");

            try
            {
                // With no match, FirstOrDefault yields a pair with a null Key, which the next line
                // turns into the default address.
                var printerEntry = DemoPrinterIPMap.FirstOrDefault(x => model.Contains(x.Key));
                var demoIP = !_string.IsNullOrEmpty(printerEntry.Key) ? printerEntry.Value : DEFAULT_DEMO_IP;

                if (!_string.IsNullOrEmpty(printerEntry.Key))
                {
                    _log?.I($"GetDemoIP: Found matching printer {printerEntry.Key}, returning {demoIP}");
                }
                else
                {
                    _log?.I($"GetDemoIP: No match found for model {model}, returning default {demoIP}");
                }

                return demoIP;
            }
            catch (Exception ex)
            {
                _log?.E($"GetDemoIP failed: {ex.Message}", ex);
                return DEFAULT_DEMO_IP;
            }
        }

        /// <summary>
        /// Pulls the model name out of the device ID string, which is split into
        /// semicolon-separated key:value parts. Empty input, no part with MDL, or an exception
        /// gives an empty string.
        /// </summary>
        private string GetPrinterModel()
        {
            _log?.I("GetPrinterModel called");
            try
            {
                var printerDeviceIdInfo = _bidiManager.GetPrinterDeviceId();

                if (_string.IsNullOrWhiteSpace(printerDeviceIdInfo))
                {
                    _log?.I("GetPrinterModel: Printer device ID info is empty");
                    return string.Empty;
                }

                _log?.I($"GetPrinterModel: Device ID info: {printerDeviceIdInfo}");

                // Example: MFG:Acme;MDL:Model X;CMD:PS; splits into parts, and MDL:Model X is the
                // first one containing MDL.
                var mdlPart = printerDeviceIdInfo.Split(';').FirstOrDefault(x => x.Contains("MDL", StringComparison.OrdinalIgnoreCase));

                if (_string.IsNullOrWhiteSpace(mdlPart))
                {
                    _log?.I("GetPrinterModel: MDL part not found in device ID");
                    return string.Empty;
                }

                _log?.I($"GetPrinterModel: MDL part found: {mdlPart}");

                // Try to extract model after "MDL:" prefix first
                const string mdlPrefix = "MDL:";
                var mdlIndex = mdlPart.IndexOf(mdlPrefix, StringComparison.OrdinalIgnoreCase);
                if (mdlIndex >= 0)
                {
                    // Everything after the first MDL: is kept and trimmed, so MDL:Model X gives
                    // Model X.
                    var model = mdlPart.Substring(mdlIndex + mdlPrefix.Length).Trim();
                    _log?.I($"GetPrinterModel: Extracted model: {model}");
                    return model;
                }

                // Fallback: trim entire part if no "MDL:" prefix found
                var fallbackModel = mdlPart.Trim();
                // Example: a part such as MDL Model X has no colon form and is returned whole
                // after trimming.
                _log?.I($"GetPrinterModel: Using fallback model: {fallbackModel}");
                return fallbackModel;
            }
            catch (Exception ex)
            {
                _log?.E($"GetPrinterModel failed: {ex.Message}", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a temp-folder path from a job name and extension that does not exist yet.
        /// Example: with a 200-character temp path, .pdf and no extra characters, at most 51 name
        /// characters are kept, and when name.pdf exists, name_1.pdf, name_2.pdf and so on are
        /// tried.
        /// </summary>
        private string GetStringName(string jobName, string extension, byte extraChars = 0)
        {
            var tempPath = _path.GetTempPath();

            // Validate lengths
            var maxTotalLength = PATH_MAX_LENGTH - extraChars - tempPath.Length - extension.Length;
            // When the temp path and extension alone use the whole budget, no name fits, so the
            // method fails instead of returning an empty name.
            if (maxTotalLength <= 0)
            {
                var error = $"Path length exceeds maximum allowed length. TempPath: {tempPath.Length}, Extension: {extension.Length}, ExtraChars: {extraChars}";
                _log.E(error);
                throw new PathTooLongException(error);
            }

            // Truncate job name if necessary
            if (jobName.Length + tempPath.Length + extension.Length + extraChars > PATH_MAX_LENGTH)
            {
                // Cuts the name to exactly the room left, keeping its start.
                jobName = jobName.Substring(0, maxTotalLength);
                _log.I($"GetStringName: Job name truncated to {maxTotalLength} characters");
            }

            // Generate base path for the file
            string path = tempPath + jobName + extension;

            int fileSuffix = 1;
            // If the file already exists, add incremental suffixes
            while (_fileMan.Exists(path) && fileSuffix < MAX_FILENAME_RETRIES)
            {
                path = tempPath + jobName + "_" + fileSuffix.ToString() + extension;
                fileSuffix++;
            }

            // Throws once the counter reaches MAX_FILENAME_RETRIES, even when the last path tried
            // does not exist.
            if (fileSuffix >= MAX_FILENAME_RETRIES)
            {
                var error = $"Unable to generate unique filename after {MAX_FILENAME_RETRIES} attempts for {jobName}{extension}";
                _log.E(error);
                throw new IOException(error);
            }

            return path;
        }

        /// <summary>
        /// Sends a text request over the background message bus and treats any reply containing
        /// true as success; all callers in this class rely on this rule.
        /// </summary>
        private bool MessageUI(string message, CancellationToken cancellationToken = default, bool waitUIThread = true)
        {
            // waitUIThread picks the timeout argument: 0 by default, MESSAGE_UI_TIMEOUT_MS when
            // false.
            var status = _bgProcessMessageBus.SendRequest(message, cancellationToken, waitUIThread ? 0 : MESSAGE_UI_TIMEOUT_MS);
            _log.I("MessageUI called with message: " + message + ", received status: " + status);
            // A culture-aware substring test, so a reply such as status=true also counts as
            // success.
            return _string.Contains(status, "true", StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Starts the thumbnail render and returns its operation without waiting. Each finished
        /// page is announced with its own JSON file, and the completion source that ConvertXPStoPDF
        /// waits on is set by whichever comes first: release, task end or a start failure.
        /// </summary>
        private Windows.Foundation.IAsyncOperation<bool> GenerateThumbnails(IPdlModificationEventArgsWrapper args, string id, string validClickPdfFileName, Stopwatch pageTimer, TaskCompletionSource<bool> taskCompletionSource, CancellationToken cancellationToken = default)
        {
            _log.I("GenerateThumbnails called - ID: " + id + ", FileName: " + validClickPdfFileName);
            try
            {
                // Get job on printworkflowargs           
                GetJobValues(args, out int copies, out string queue, out double width, out double height, out string name, out string ip, out string filePrintApp, out bool collate);
                // Job values are read once here and captured by the page callback, so every page
                // JSON carries the same settings.
                _log.I($"GenerateThumbnails: Job values - Copies: {copies}, Queue: {queue}, Size: {width}x{height}");

                // Get output name for pages
                string tiffThumbNail = GetValidThumbnailName(validClickPdfFileName, id);
                _log.I($"GenerateThumbnails: Thumbnail job name: {tiffThumbNail}");

                // Start measuring time for preview
                pageTimer?.Start();

                // The renderer gets its own source stream, fetched before ConvertXPStoPDF fetches
                // its stream after the wait.
                var getSourceContentInputStream = args.GetSourceContentInputStream();
                if (getSourceContentInputStream == null)
                {
                    _log.E("ConvertXPStoPDF: Source content input stream is null");
                    throw new InvalidOperationException("Source content input stream cannot be null");
                }

                _log.I("GenerateThumbnails: Starting render thumbnails operation");
                // The renderer writes page files into the temp folder with the base name from
                // GetValidThumbnailName and calls back once per page and once on release.
                var previewRenderTask = _lfpRenderComponent.RenderThumbnails(getSourceContentInputStream,
                    _path.GetTempPath(), tiffThumbNail,
                    (string fileName, int pageNumber, int totalPages) =>
                    {
                        try
                        {
                            // Stop counting time for preview
                            pageTimer?.Stop();
                            _log.I($"GenerateThumbnails: Page {pageNumber} of {totalPages} completed - {fileName}");

                            // The timer is paused while the page JSON is written and sent, so
                            // Elapsed counts render time but not the time spent in these
                            // callbacks.
                            var jsonPagePath = GeneratePageJsonFile(id, pageNumber, totalPages, fileName, copies, queue, width, height, name, ip, filePrintApp, collate, pageTimer);

                            _log.I($"SendToClick Message: hppreview://file:///" + jsonPagePath);
                            // The receiver's answer for this page is returned to the renderer as
                            // the callback result.
                            var status = MessageUI($"hppreview://file:///" + jsonPagePath, cancellationToken);

                            // Continue being counted
                            pageTimer?.Start();

                            return status;
                        }
                        catch (Exception ex)
                        {
                            _log.E($"GenerateThumbnails: Error processing page {pageNumber}: {ex.Message}");
                            // A failure on one page is logged and reported to the renderer as
                            // false instead of being thrown into it.
                            return false;
                        }
                    },
                    () =>
                    {
                        try
                        {
                            _log.I("GenerateThumbnails: Release callback invoked");
                            // TrySetResult is used because the release callback, the continuation
                            // and the failure path can all signal; only the first takes effect and
                            // later ones do nothing.
                            _ = taskCompletionSource?.TrySetResult(true);
                        }
                        catch (Exception ex)
                        {
                            _log.E("GenerateThumbnails: Error in release callback: " + ex.Message);
                        }
                    }, _isLogEnabled);

                // Add continuation to log completion
                _ = previewRenderTask.AsTask(cancellationToken).ContinueWith(task =>
                {
                    // Passing the token to AsTask cancels the render operation when the token is
                    // cancelled; the continuation then logs the cancellation.
                    try
                    {
                        if (task.IsFaulted)
                        {
                            _log.E("GenerateThumbnails: Render task faulted - " + task.Exception?.Message, task.Exception);
                        }
                        else if (task.IsCanceled)
                        {
                            _log.I("GenerateThumbnails: Render task was cancelled");
                        }
                        else
                        {
                            _log.I($"GenerateThumbnails: Render task completed with result: {task.Result}");
                        }
                        // Sets the completion source even when the render faulted or was
                        // cancelled, so ConvertXPStoPDF is not left waiting when the release
                        // callback never ran.
                        _ = taskCompletionSource?.TrySetResult(true);
                    }
                    catch (Exception ex)
                    {
                        _log.E("GenerateThumbnails: Error in continuation: " + ex.Message);
                    }
                }, cancellationToken);

                _log.I("GenerateThumbnails end - operation initiated successfully");
                return previewRenderTask;
            }
            catch (Exception ex)
            {
                _log.E("GenerateThumbnails failed: " + ex.Message, ex);
                // Releases the waiting conversion before throwing; ConvertXPStoPDF then fails
                // anyway because the exception reaches its handler.
                _ = taskCompletionSource?.TrySetResult(true); // Ensure the task set completes even on failure
                throw new InvalidOperationException("Failed to generate thumbnails", ex);
            }
        }

        private Version CheckClickVersion()
        {
            // Sent with the default token, so a cancelled job does not cut this request short.
            var versionMsg = _bgProcessMessageBus.SendRequest("CheckClickVersion", default);
            if (_string.IsNullOrWhiteSpace(versionMsg))
            {
                _log.I("CheckClickVersion: Service didn't answer!");
                return _zeroVersion;
            }

            var version = _version.TryParse(versionMsg);
            if (version == null)
            {
                _log.I("CheckClickVersion: Couldn't parse version from " + versionMsg);
                return _zeroVersion;
            }

            return version;
        }
        #endregion
    }
}
