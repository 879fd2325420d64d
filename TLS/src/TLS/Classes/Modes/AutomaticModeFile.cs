/*
 * Binds SignableJsonFile to AutomaticMode content and adds no members of its own.
 */
using TLS.Classes.Json;
using TLS.Properties;

namespace TLS.Classes.Modes;

[UsedImplicitly]
public class AutomaticModeFile : SignableJsonFile<AutomaticMode>
{
}
