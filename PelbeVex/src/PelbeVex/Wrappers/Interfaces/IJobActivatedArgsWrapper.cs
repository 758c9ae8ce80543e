/*
 * Activation arguments that expose the activation kind and a wrapped print workflow job UI
 * session.
 */
using Windows.ApplicationModel.Activation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers.Interfaces;

public interface IJobActivatedArgsWrapper
{
    IJobUISessionWrapper Session { get; }
    ActivationKind Kind { get; }
}
