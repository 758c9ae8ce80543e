namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Exposes a boolean flag with a getter and a setter, plus an Init method that takes a queue
    /// name.
    /// </summary>
    public interface IDontShowAgain
    {
        public bool GetDontShowAgain();
        public void SetDontShowAgain(bool dontShowAgain);
        public void Init(string queueName);
    }
}
