/*
 * A byte-array cache keyed by path, with get, set, create, clear, and a remove that reports
 * success.
 */
namespace PelbeVex.Interfaces
{
    public interface IFileCache
    {
        byte[] Get(string path);
        void Set(string path, byte[] content);
        byte[] Create(string path);
        bool Remove(string path);
        void Clear();
    }
}
