using TapeLabels.Classes.TLS;
using TapeLabelStudio.UIComponents.SettingsBox;

namespace TapeLabels.Classes.TLSUI
{
    /// <summary>
    /// Template drop-down in the ribbon. MainForm binds it to the template list and draws its
    /// items (boxTemplate_DrawItem).
    /// </summary>
    public sealed class TLSTemplateComboBox : SettingsComboBox<TLSXMLTemplate>
    {
    }
}
