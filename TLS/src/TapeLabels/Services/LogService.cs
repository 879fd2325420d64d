using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TapeLabels.Services
{
	/// <summary>
	/// Traces which methods run; WriteLog in MainForm keeps the user's log file.
	/// </summary>
	public static class LogService
	{
		public static void Log([CallerMemberName] string method = "", bool verbose = false)
		{
			Trace.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {method}{(verbose ? " (verbose)" : "")}");
		}
	}
}
