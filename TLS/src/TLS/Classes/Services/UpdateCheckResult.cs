/*
 * Result of an update check: update available, no update available, or an error.
 */
namespace TLS.Classes.Services
{
  public enum UpdateCheckResult
  {
    UpdateAvailable,
    NoUpdateAvailable,
    Error
  }
}
