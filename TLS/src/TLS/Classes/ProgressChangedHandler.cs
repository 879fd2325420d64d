/*
 * Download progress callback; the total size and the percentage are nullable.
 */
namespace TLS.Classes
{
  public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);
}
