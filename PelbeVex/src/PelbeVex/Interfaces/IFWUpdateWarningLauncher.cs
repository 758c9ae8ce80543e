namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Launches for a queue name and reports success as a bool.
    /// </summary>
    public interface IFWUpdateWarningLauncher
    {
        public bool LaunchFWUpdateWarningLauncher(string queueName);
    }
}
