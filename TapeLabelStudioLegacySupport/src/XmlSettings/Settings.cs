/*
 * Concrete settings type that uses the base XML settings behaviour unchanged.
 */
#nullable disable

namespace TapeLabelStudioLegacySupport.XmlSettings
{
    public class Settings : BaseSettings<Settings>
    {
    }
}
