/*
 * A single void check of a cancellation file, so any result shows only through side effects or
 * exceptions.
 */
namespace PelbeVex.Interfaces
{
    public interface ICancellationFileHelper
    {
        void CheckCancellationFile();
    }
}
