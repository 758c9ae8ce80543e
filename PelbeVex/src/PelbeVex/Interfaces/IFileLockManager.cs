namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Runs an action or a function under a lock named by a path; the generic form returns the
    /// function's result.
    /// </summary>
    public interface IFileLockManager
    {
        public void WithLock(string lockPath, Action action);
        public T WithLock<T>(string lockPath, Func<T> func);
    }
}
