/*
 * Kinds of limitation: the trial version, a border style, colour style, label description,
 * template or info label without a valid signature, or an edition restriction.
 */
namespace TLS.Classes.Labels
{
  public enum LimitationType
  {
    None = 0,
    TrialVersionLimitation = 1,
    BorderStyleHasNoValidSignature = 2,
    ColorStyleHasNoValidSignature = 3,
    LabelDescriptionHasNoValidSignature = 4,
    TemplateHasNoValidSignature = 5,
    InfoLabelHasNoValidSignature = 6,
    HomeEditionOnePageOnly = 7,
    NoAdvancedModeInHomeAndStandardEditions = 8,
  }
}
