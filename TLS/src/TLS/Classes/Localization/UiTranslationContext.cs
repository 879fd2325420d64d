/*
 * Kinds of UI text a translation can belong to. Each kind has a Display name to show and a
 * Description of the text it covers.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TLS.Classes.Localization
{
  public enum UiTranslationContext
  {
    /// <summary>
    /// Display and Description come from System.ComponentModel.DataAnnotations and
    /// System.ComponentModel. They are attached to the enum fields, so their text can only be read
    /// through reflection, not from the enum value.
    /// </summary>
    [Display(Name = "Button Text")]
    [Description("Short actionable text (e.g., OK, Cancel, Apply)")]
    Button,

    [Display(Name = "Label Text")]
    [Description("Descriptive text next to a control")]
    Label,

    [Display(Name = "Tooltip Text")]
    [Description("Longer hover explanation, imperative or informative")]
    Tooltip,

    [Display(Name = "Dialog Title")]
    [Description("For modal/dialog headers")]
    DialogTitle,

    [Display(Name = "Tab Header")]
    [Description("For UI tabs or navigation")]
    Tab,

    [Display(Name = "Checkbox Text")]
    [Description("For options like \"Enable feature\"")]
    Checkbox,

    [Display(Name = "Group/Header")]
    [Description("For sections or category headers")]
    Group,

    [Display(Name = "Menu Item")]
    [Description("For dropdowns, right-click actions")]
    Menu,

    [Display(Name = "Error/Info Text")]
    [Description("For status, validation, or inline messages")]
    Message,
  }
}
