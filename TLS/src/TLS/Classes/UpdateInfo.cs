namespace TLS.Classes
{
  /// <summary>
  /// The update server's answer: the newest version and where to download it.
  /// </summary>
  public class UpdateInfo
  {
    public string Version { get; set; } = string.Empty;
    public string? DownloadUrl { get; set; }
  }
}
