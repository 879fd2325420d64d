/*
 * Kinds of settings data, numbered explicitly from 0, with Unknown last.
 */
namespace TLS.Classes.Json
{
  public enum SettingsType
  {
    AutomaticMode = 0,
    AdvancedMode = 1,
    ColorStyle = 2,
    BorderStyle = 3,
    Template = 4,
    InfoLabel = 5,
    Language = 6,
    Settings = 7,
    LabelDescription = 8,
    Unknown = 9
  }
}
