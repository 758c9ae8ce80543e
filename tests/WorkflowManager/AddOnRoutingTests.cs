/*
 * Drives ClickWorkflow against a recording bus stub and checks the exact payload strings it sends.
 * It also checks how AddOnManager sorts workflows by status and skips any it does not hold. Every
 * workflow gets its own bus, so each Sent list shows just that workflow's traffic.
 */
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using WorkflowManager.Workflows;
using WorkflowManager.Workflows.Interfaces;

namespace IXVEVO.PSA.Tests.WorkflowManager;

/// <summary>
/// Jobs 5 and 6: the add-on step of a print job. ClickWorkflow talks to the companion app through
/// the message bus; AddOnManager routes each call to the add-ons registered with it.
/// </summary>
public class AddOnRoutingTests
{
    /// <summary>Records what the background task sends and answers every request alike.</summary>
    sealed class Bus(string reply) : IBgProcessMessageBus
    {
        /// <summary>
        /// Payloads in send order; Init and Cleanup do nothing, so no files or UI are involved.
        /// </summary>
        public List<string> Sent { get; } = new();
        public void Init(IPrintWorkflowUILauncherWrapper uiLauncher, string queue, string jobId) { }
        public void SendNotification(string payload, CancellationToken cancellationToken = default) => Sent.Add(payload);
        public void SendWindowNotification(string payload, CancellationToken cancellationToken = default) => Sent.Add(payload);
        public string SendWindowRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0) { Sent.Add(payload); return reply; }
        public string SendRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0) { Sent.Add(payload); return reply; }
        public void Cleanup() { }
    }

    /// <summary>
    /// Several dependencies are null; the calls in these tests run with those slots empty.
    /// </summary>
    static ClickWorkflow Click(Bus bus) =>
        new(new ListLogger(), new PathWrapper(), null, null, null, bus, new StringWrapper(), null, new GuidWrapper(), new VersionWrapper());

    [Fact]
    public void Status_install_and_silent_start_go_to_the_companion_app_under_their_message_names()
    {
        var bus = new Bus("true");
        var click = Click(bus);

        Assert.True(click.GetStatus());
        Assert.True(click.SetStatus(false, isVirtualPrinter: true));
        click.TryMakeAddOnAvailableAsync(mandatory: true);
        click.PrepareAddOn();
        click.PrepareAddOn();

        // A mandatory install sends "InstallClickMandatory"; the manager test's non-mandatory path
        // sends "InstallClick".
        Assert.Equal(["GetPreviewStatus", "SetPreviewStatusVirtualPrinterfalse", "InstallClickMandatory", "hppreview://--silent"], bus.Sent);
        Assert.False(Click(new Bus("ko")).GetStatus());
    }

    [Fact]
    public void Pre_render_work_announces_processing_and_fails_when_the_job_cannot_be_handed_over()
    {
        var bus = new Bus("true");
        var click = Click(bus);

        // With a token already cancelled, the step reports Success and sends nothing.
        Assert.Equal(WorkflowResult.Success, click.DoPreRenderWork(cancellationToken: new CancellationToken(true)));
        Assert.Empty(bus.Sent);
        // Without cancellation it announces processing first and then reports Failure.
        Assert.Equal(WorkflowResult.Failure, click.DoPreRenderWork());
        Assert.Equal(["hppreview://--processing"], bus.Sent);
    }

    [Fact]
    public void The_manager_splits_add_ons_by_status_and_calls_only_those_registered_with_it()
    {
        Bus onBus = new("true"), offBus = new("false"), strangerBus = new("true");
        ClickWorkflow on = Click(onBus), off = Click(offBus), stranger = Click(strangerBus);
        // Only on and off are registered; stranger exists only to be passed in later.
        var manager = new AddOnManager(new List<IAddOnWorkflow> { on, off });

        // onBus answers "true" and offBus "false", which puts on in enabled and off in
        // unavailable.
        manager.GetStatus(out var enabled, out var unavailable);
        // Only off is asked to install, so offBus records the status query and then
        // "InstallClick".
        manager.TryMakeAddOnAvailableAsync(unavailable);

        Assert.Equal([on], enabled);
        Assert.Equal([off], unavailable);
        Assert.Equal(["GetPreviewStatus", "InstallClick"], offBus.Sent);
        // A workflow the manager does not hold is skipped, which gives ContinueRendering with
        // nothing sent to strangerBus.
        Assert.Equal(WorkflowResult.ContinueRendering, manager.DoPreRenderWork([stranger]));
        // An empty list of workflows gives Success.
        Assert.Equal(WorkflowResult.Success, manager.DoPostRenderWork([]));
        Assert.Empty(strangerBus.Sent);
    }
}
