using NLog;
using NLog.Config;
using NLog.Targets;

namespace TLS.Classes.Services;

/// <summary>
/// Writes the program's log to Statics.LogFileName through NLog.
/// Logging is opt-in: until Init is called with a level nothing is written.
/// </summary>
public static class LogService
{
    private static readonly Logger Logger = LogManager.GetLogger("TLS");

    /// <summary>
    /// (Re)configures logging. The level is NLog's ordinal (0 = Trace … 5 = Fatal, 6 = Off); null turns logging off.
    /// </summary>
    public static void Init(int? logLevel)
    {
        var minLevel = logLevel is null ? LogLevel.Off : LogLevel.FromOrdinal(Math.Clamp(logLevel.Value, 0, 6));
        var config = new LoggingConfiguration();
        if (minLevel != LogLevel.Off)
        {
            var fileTarget = new FileTarget("logfile")
            {
                FileName = Statics.LogFileName,
                Layout = "${longdate} ${level:uppercase=true} ${message}${onexception:${newline}${exception:format=tostring}}"
            };
            config.AddRule(minLevel, LogLevel.Fatal, fileTarget);
        }
        LogManager.Configuration = config;
    }

    public static void Log(LogLevel logLevel, string message)
    {
        Logger.Log(logLevel, message);
    }

    public static void Log(LogLevel logLevel, Exception exception)
    {
        Logger.Log(logLevel, exception, exception.Message);
    }

    public static void Log(LogLevel logLevel, Exception exception, string message)
    {
        Logger.Log(logLevel, exception, message);
    }

    public static void Error(Exception exception, string message)
    {
        Logger.Error(exception, message);
    }
}
