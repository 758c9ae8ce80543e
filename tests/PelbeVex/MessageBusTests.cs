/*
 * Tests a file-based message bus that links a background print-task side to a foreground job-UI
 * side through one folder. Both sides are built by reflection from the same argument list, so they
 * share one logger and one folder. The background side starts the foreground side through a stub
 * launcher. Calls go in a fixed order: Init, then sends, then Cleanup on the background side, then
 * Cleanup on the UI side.
 */
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;

namespace IXVEVO.PSA.Tests.PelbeVex;

/// <summary>
/// Job 9's transport: the background task asks the job UI through files in the queue folder.
/// </summary>
public class MessageBusTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder, and Dispose
    /// removes it.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory("bus").FullName;
    readonly ListLogger _log = new();

    /// <summary>The queue folder comes from Windows' device information: here a temp folder.</summary>
    sealed class TempQueueHelper(string dir) : IQueueHelper
    {
        public string GetDPBPath(string printerName) => dir;
        public string GetQPBPath(string printerName) => dir;
        public string GetPath(string printerName) => dir;
    }

    /// <summary>Stands in for the print system's UI launch: it starts the job UI's side of the bus.</summary>
    sealed class UiLauncher(Func<FgProcessMessageBus> startUi, bool enabled = true) : IPrintWorkflowUILauncherWrapper
    {
        /// <summary>
        /// Set only when LaunchAndCompleteUIAsync runs; the test reads it afterwards to clean up
        /// the foreground side.
        /// </summary>
        public FgProcessMessageBus Ui;
        public bool IsUILaunchEnabled() => enabled;
        /// <summary>
        /// Builds the foreground bus through the supplied factory and returns no async operation.
        /// </summary>
        public IAsyncOperation<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsync() { Ui = startUi(); return null; }
        public ITaskObjectWrapper<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsyncTask() => throw new NotSupportedException();
    }

    /// <summary>
    /// Activator.CreateInstance picks the constructor that matches these runtime argument types, so
    /// the order and count here must fit both bus constructors; FileLockManager gets the same
    /// FileWrapper that is passed on its own.
    /// </summary>
    object[] Parts()
    {
        var file = new FileWrapper();
        return [new PathWrapper(), new FileLockManager(file, new TaskWrapper()), new GuidWrapper(), file, new EnvironmentWrapper(),
            new JsonSerializerWrapper(), new StringWrapper(), _log, new WrapperFactory(), new TempQueueHelper(_dir)];
    }

    BgProcessMessageBus NewBg() => (BgProcessMessageBus)Activator.CreateInstance(typeof(BgProcessMessageBus), Parts());
    FgProcessMessageBus NewFg() => (FgProcessMessageBus)Activator.CreateInstance(typeof(FgProcessMessageBus), Parts());

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void Background_request_is_answered_by_the_job_UI_and_notifications_reach_it()
    {
        // The bus handler and the test thread both use this list, so access to it takes a lock.
        var seen = new List<Message>();
        var launcher = new UiLauncher(() =>
        {
            var fg = NewFg();
            fg.MessageReceived += (_, e) =>
            {
                lock (seen) seen.Add(e.Message);
                // Only requests get an answer; notifications are just recorded.
                if (e.Message.Type is MessageType.Request or MessageType.WindowRequest)
                    fg.SendResponse(e.Message.Id, "answer to " + e.Message.Payload);
            };
            // Uses the same queue name and job id as the background Init so both sides meet on the
            // same files.
            fg.Init("Queue", "7");
            return fg;
        });
        var bg = NewBg();
        bg.Init(launcher, "Queue", "7");

        // The payload "ShowPreview" comes back as "answer to ShowPreview" within the 5000 ms
        // timeout.
        Assert.Equal("answer to ShowPreview", bg.SendWindowRequest("ShowPreview", default, 5000));
        bg.SendNotification("JobDone");
        // A notification has no reply, so the test polls for up to 5 s until the handler has
        // recorded it.
        Assert.True(SpinWait.SpinUntil(() => { lock (seen) return seen.Any(m => m.Payload == "JobDone"); }, 5000));
        Assert.Contains(seen, m => m.Type == MessageType.WindowRequest);

        bg.Cleanup();
        // Background cleanup tells the UI side to stop and leaves no BgFgComm files in the folder.
        Assert.Contains(seen, m => m.Payload == "StopFgProcessMessageBus");
        Assert.Empty(Directory.GetFiles(_dir, "BgFgComm*"));
        launcher.Ui.Cleanup();
    }

    [Fact]
    public void Request_without_an_answer_times_out_and_misuse_is_refused()
    {
        var bg = NewBg();
        // Sending before Init is refused.
        Assert.Throws<InvalidOperationException>(() => bg.SendRequest("early"));
        Assert.Throws<InvalidOperationException>(() => bg.Init(new UiLauncher(NewFg, enabled: false), "Queue", "8"));
        Assert.Throws<ArgumentNullException>(() => bg.Init(null, "Queue", "8"));

        // The factory returns null, so no UI side exists to answer.
        bg.Init(new UiLauncher(() => null), "Queue", "8");
        Assert.Throws<ArgumentException>(() => bg.SendNotification(" "));
        // With nobody listening, the request gives up after 200 ms and returns null.
        Assert.Null(bg.SendRequest("nobody listens", default, 200));

        var fg = NewFg();
        // An empty message id is rejected even on a foreground bus that was never initialised.
        Assert.Throws<ArgumentException>(() => fg.SendResponse("", "x"));
        bg.Cleanup();
    }
}
