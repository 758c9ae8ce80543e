/*
 * Checks whether elevation is needed and switches to the CPU rendering engine.
 */
namespace PelbeVex.Interfaces;

public interface IRenderingEngineHelper
{
    bool IsNeededToCallElevation();
    bool SetCpuRenderingEngine();
}
