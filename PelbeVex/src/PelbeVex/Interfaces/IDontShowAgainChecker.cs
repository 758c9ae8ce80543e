namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Maps an incoming boolean flag to a boolean result.
    /// </summary>
    public interface IDontShowAgainChecker
    {
        public bool IsDontShowAgain(bool isDontShowAgain);
    }
}
