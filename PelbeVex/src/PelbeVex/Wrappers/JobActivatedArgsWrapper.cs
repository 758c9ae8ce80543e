/*
 * Wraps print workflow job activation args and exposes their session as a session wrapper.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Activation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around PrintWorkflowJobActivatedEventArgs
    /// </summary>
    public class JobActivatedArgsWrapper : IJobActivatedArgsWrapper
    {
        private readonly PrintWorkflowJobActivatedEventArgs _args;

        public JobActivatedArgsWrapper(PrintWorkflowJobActivatedEventArgs args)
        {
            _args = args;
            // With null args, Session stays null, while Kind still reads the args and throws.
            if (_args != null)
            {
                Session = new JobUISessionWrapper(_args.Session);
            }
        }

        /// <summary>
        /// Set once, in the constructor.
        /// </summary>
        public IJobUISessionWrapper Session { get; }

        public ActivationKind Kind => _args.Kind;
    }
}
