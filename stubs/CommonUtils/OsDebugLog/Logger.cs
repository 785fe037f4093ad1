// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.OsDebugLog;

using System.Diagnostics;

public enum LogLevel
{
    Info,
}

/// <summary>
/// Writes each message with its level as one line to System.Diagnostics.Trace.
/// </summary>
public class Logger
{
    public static Logger Instance { get; } = new Logger();

    public void Log(LogLevel level, string message) => Trace.WriteLine($"{level}: {message}");
}
