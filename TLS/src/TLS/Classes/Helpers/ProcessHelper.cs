using System.Diagnostics;

namespace TLS.Classes.Helpers;

public static class ProcessHelper
{
    /// <summary>
    /// Opens the address with the shell, i.e. in the default browser.
    /// </summary>
    public static void OpenInDefaultBrowser(string url)
    {
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
    }
}
