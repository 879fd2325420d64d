using TLS.Properties;

namespace TLS.Classes.Modes;

/// <summary>
/// Loaded and saved through SignableJsonFile, with AdvancedMode as its content type.
/// </summary>
[UsedImplicitly]
public class AdvancedModeFile : Json.SignableJsonFile<AdvancedMode>
{
}
