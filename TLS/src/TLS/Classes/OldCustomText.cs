namespace TLS.Classes
{
  /// <summary>
  /// A custom text as older settings and automatic mode files stored it; on loading it is turned
  /// into a label description (InitService.ImportOldCustomText).
  /// </summary>
  public class OldCustomText
  {
    public Guid Guid { get; set; }
    public string? Name { get; set; }
    public string? Text { get; set; }
  }
}
