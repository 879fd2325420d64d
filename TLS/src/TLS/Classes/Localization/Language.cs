/*
 * Gives one shared access point to the current translation and shows localized message boxes. Each
 * ShowLocalized overload fills the numbered placeholders of a translation item's text through
 * ResolveArgs. One overload also fills the title this way. Each overload then passes the text
 * through CleanupText and hands it to MessageBoxControl.ShowDialog along with the buttons and the
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Extensions;
using TLS.XAML;

namespace TLS.Classes.Localization;

/// <summary>
/// Marker attribute that may only be placed on classes; it carries no data of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class CheckTranslationForNullAttribute : Attribute;

public partial class Language : NotifyPropertyChanged
{
    private static Language _instance;
    private Translation _currenTranslation;

    /// <summary>
    /// The instance is created lazily on the first get. The setter can swap in another instance,
    /// which every later read then returns.
    /// </summary>
    public static Language Instance
    {
        get => _instance ?? (_instance = new Language());
        set => _instance = value;
    }

    /// <summary>
    /// Never returns null: the first read creates an empty Translation without raising
    /// PropertyChanged, and assigning the same reference again raises nothing.
    /// </summary>
    public Translation CurrenTranslation
    {
        get => _currenTranslation ?? (_currenTranslation = new Translation());
        set
        {
            if (_currenTranslation == value) return;
            _currenTranslation = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Formats the text only when every placeholder index has an argument, meaning the largest
    /// index found must be below textargs.Length. Otherwise the text comes back unformatted. For
    /// example, "{0} of {1}" with ["3"] has a largest index of 1 and needs two arguments, so it is
    /// returned unchanged; with ["3","5"] it becomes "3 of 5".
    /// </summary>
    private static string ResolveArgs(string text, string[] textargs)
    {
        if (string.IsNullOrWhiteSpace(text) || textargs == null || textargs.Length == 0)
            return text;

        // Matches only the digits between braces, so "{12}" yields 12, and text with no numbered
        // placeholder returns early.
        var matches = PlaceholderExtractorRegex().Matches(text);
        if (matches.Count == 0)
            return text;

        // Query the resulting matches for the maximum number
        var placeholders = matches.Select(m => long.Parse(m.Value)).Max();

        // Did we get all the {###} right?
        return textargs.Length >= placeholders + 1
            ? string.Format(text, textargs.Cast<object>().ToArray())
            : text;
    }

    public static async Task<MessageBoxCustomButton?> ShowLocalizedMessage(UiTranslationItem textTitle, List<MessageBoxCustomButton> buttons, MessageBoxImage icon, params string[] textargs)
    {
        return await MessageBoxControl.ShowDialog(ResolveArgs(textTitle.Text ?? string.Empty, textargs).CleanupText(), textTitle.Title, buttons, icon, null);
    }

    /// <summary>
    /// Unlike the other overloads, this one also formats the title, with its own argument array
    /// taken from TextTitleArgs.
    /// </summary>
    public static async Task<MessageBoxCustomButton?> ShowLocalizedMessage(UiTranslationItem textTitle, List<MessageBoxCustomButton> buttons, MessageBoxImage image, TextTitleArgs textTitleArgs)
    {
        var title = ResolveArgs(textTitle.Title ?? string.Empty, textTitleArgs.TitleArgs).CleanupText();
        return await MessageBoxControl.ShowDialog(ResolveArgs(textTitle.Text ?? string.Empty, textTitleArgs.TextArgs).CleanupText(), title, buttons, image, null);
    }

    public static async Task<MessageBoxResult?> ShowLocalizedMessage(UiTranslationItem textTitle, MessageBoxButton buttons = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.Warning, params string[] textargs)
    {
        return await MessageBoxControl.ShowDialog(ResolveArgs(textTitle.Text ?? string.Empty, textargs).CleanupText(), textTitle.Title, buttons, icon, null);
    }

    /// <summary>
    /// expanderContent goes into the last ShowDialog argument, which the other overloads leave
    /// null.
    /// </summary>
    public static async Task<MessageBoxResult?> ShowLocalizedExpandableMessage(UiTranslationItem textTitle, MessageBoxButton buttons = MessageBoxButton.OK, MessageBoxImage messageBoxImage = MessageBoxImage.Error, string? expanderContent = null, params string[] textargs)
    {
        return await MessageBoxControl.ShowDialog(ResolveArgs(textTitle.Text ?? string.Empty, textargs).CleanupText(), textTitle.Title, buttons, messageBoxImage, expanderContent);
    }

    public static async Task<MessageBoxResult?> ShowLocalizedMessage(UiTranslationItem textTitle, MessageBoxButton buttons, PackIconKind icon, params string[] textargs)
    {
        return await MessageBoxControl.ShowDialog(ResolveArgs(textTitle.Text ?? string.Empty, textargs).CleanupText(), textTitle.Title, buttons, icon, null);
    }

    /// <summary>
    /// The lookbehind and lookahead keep the braces out of the match, so each match value parses
    /// directly as a number.
    /// </summary>
    [GeneratedRegex(@"(?<={)\d+(?=})")]
    private static partial Regex PlaceholderExtractorRegex();
}
