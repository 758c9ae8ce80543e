namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Answers NeedsFWUpdate for a queue name as a bool.
    /// </summary>
    public interface IFWVersionChecker
    {
        public bool NeedsFWUpdate(string queueName);
    }
}
