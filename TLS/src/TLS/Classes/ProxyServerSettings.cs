namespace TLS.Classes
{
  /// <summary>
  /// How the program reaches the internet; Host, Port and the optional credentials are used with ManualProxy only.
  /// </summary>
  public class ProxyServerSettings
  {
    public ProxyServerUsage ProxyServerUsage { get; set; }
    public string Host { get; set; } = string.Empty;
    public int Port { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
  }
}
