/*
 * Maps each UI translation context to a bracketed tag prefix, and strips such a tag from the start
 * of a string so that the remaining text can be shown without it.
 */
using System;
namespace TLS.Classes.Localization;

public static class UiTranslationContextExtensions
{
    public static string ToPrefix(this UiTranslationContext context)
    {
        // Any value not listed falls back to the label prefix, so it cannot be told apart from
        // Label by its prefix.
        return context switch
        {
            UiTranslationContext.Button => "[ui_button] ",
            UiTranslationContext.Label => "[ui_label] ",
            UiTranslationContext.Tooltip => "[ui_tooltip] ",
            UiTranslationContext.DialogTitle => "[ui_dialog_title] ",
            UiTranslationContext.Tab => "[ui_tab] ",
            UiTranslationContext.Checkbox => "[ui_checkbox] ",
            UiTranslationContext.Group => "[ui_group] ",
            UiTranslationContext.Menu => "[ui_menu] ",
            UiTranslationContext.Message => "[ui_message] ",
            _ => "[ui_label] "
        };
    }

    public static string RemoveUiContextPrefix(this string input)
    {
        // Null, empty or whitespace-only input is returned unchanged.
        if (string.IsNullOrWhiteSpace(input))
            return input;

        // Prefixes are tried in enum order and only the first match is removed, ignoring case, so
        // "[UI_BUTTON]   Save" becomes "Save" once trailing spaces are trimmed.
        foreach (UiTranslationContext context in Enum.GetValues(typeof(UiTranslationContext)))
        {
            var prefix = context.ToPrefix();
            if (input.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return input.Substring(prefix.Length).TrimStart();
            }
        }

        return input;
    }
}
