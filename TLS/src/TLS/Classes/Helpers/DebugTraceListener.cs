using System.Diagnostics;
using System.Text;
using NLog;
using TLS.Classes.Services;

namespace TLS.Classes.Helpers;

/// <summary>
/// Passes trace output (e.g. WPF binding errors) to the log, one entry per line.
/// </summary>
public class DebugTraceListener : TraceListener
{
    private readonly StringBuilder _line = new();

    public override void Write(string? message)
    {
        _line.Append(message);
    }

    public override void WriteLine(string? message)
    {
        _line.Append(message);
        LogService.Log(LogLevel.Debug, _line.ToString());
        _line.Clear();
    }
}
