/*
 * Collects every log call as a string in memory. Each line is the level letter, a space and the
 * message. Tests can read the lines back, and TempDirectory can be set to a folder of the test's
 * choosing.
 */
using RalbeTia;

namespace IXVEVO.PSA.Tests.Helpers;

/// <summary>An IPSALogger that keeps the lines in memory (WELRATIXLogger needs the package's ApplicationData).</summary>
public sealed class ListLogger : IPSALogger
{
    public List<string> Lines { get; } = new();
    public string LogDirectory => Path.GetTempPath();
    /// <summary>
    /// Can be set when the logger is created, so code under test that writes to the logger's temp
    /// folder writes inside a folder the test deletes.
    /// </summary>
    public string TempDirectory { get; init; } = Path.GetTempPath();
    public bool IsLogEnabled => true;
    public void EnableLogs(bool enable) { }
    public void SetLogLevel(string level) { }
    /// <summary>
    /// Locks the list because code under test may log from several threads, and List is not safe
    /// for concurrent adds.
    /// </summary>
    void Add(string level, string msg) { lock (Lines) Lines.Add(level + " " + msg); }
    /// <summary>
    /// If the exception is null, err?.Message is null and only the level and a space are stored.
    /// The same holds for every overload that takes an exception.
    /// </summary>
    public void D(Exception err) => Add("D", err?.Message);
    /// <summary>
    /// string.Format throws if the format string refers to more arguments than are passed.
    /// </summary>
    public void D(string format, params object[] args) => Add("D", string.Format(format, args));
    public void D(string msg, Exception exception) => Add("D", msg + " " + exception?.Message);
    public void D(string msg) => Add("D", msg);
    public void E(Exception err) => Add("E", err?.Message);
    public void E(string format, params object[] args) => Add("E", string.Format(format, args));
    public void E(string msg, Exception exception) => Add("E", msg + " " + exception?.Message);
    public void E(string msg) => Add("E", msg);
    public void F(Exception err) => Add("F", err?.Message);
    public void F(string format, params object[] args) => Add("F", string.Format(format, args));
    public void F(string msg, Exception exception) => Add("F", msg + " " + exception?.Message);
    public void F(string msg) => Add("F", msg);
    public void I(Exception err) => Add("I", err?.Message);
    public void I(string format, params object[] args) => Add("I", string.Format(format, args));
    public void I(string msg) => Add("I", msg);
    /// <summary>
    /// Both delegates are called at once, because this logger is always enabled and has no level to
    /// filter on.
    /// </summary>
    public void E(Func<string> getMsg, Func<Exception> exception) => E(getMsg(), exception());
    public void E(Func<Exception> exception) => E(exception());
    public void I(Func<string> getMsg) => I(getMsg());
    public void I(string msg, Exception exception) => Add("I", msg + " " + exception?.Message);
    public void W(string format, params object[] args) => Add("W", string.Format(format, args));
    public void W(string msg, Exception exception) => Add("W", msg + " " + exception?.Message);
    public void W(string msg) => Add("W", msg);
    public void WriteCurrentFuntionName() { }
}
