/*
 * Keeps an automatic-mode label document in step with the settings on its editor view model. Each
 * setting is copied onto the document or its labels, and the label list is rebuilt when the wanted
 * count changes. UpdateAll runs every update in a fixed order and then refreshes the preview.
 * Labels are generated from the current file's letter pattern, where variable letters step through
 * their character set like an odometer, rightmost first. The view model is the only shared state:
 * every method reads from it and writes into its LabelDocument or PageSize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Windows;
using Newtonsoft.Json;
using TLS.Classes.Extensions;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Modes;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services;

public static class AutomaticModeService
{
    /// <summary>
    /// The template is applied before the label count, so visibility and page size follow it. The
    /// label count may rebuild the list before UpdateInfoLabel runs; that call drops any existing
    /// info label first, so the document ends with at most one.
    /// </summary>
    public static void UpdateAll(AutomaticModeEditorViewModel viewModel)
    {
        UpdateColorStyle(viewModel);
        UpdateBorderStyle(viewModel);
        UpdateTemplate(viewModel);
        UpdateAlignment(viewModel);
        UpdateAdvancedOptions(viewModel);
        UpdateLabelDescription(viewModel);
        UpdateMediaType(viewModel);
        UpdateLeftMargin(viewModel);
        UpdateTopMargin(viewModel);
        UpdateStartPosition(viewModel);
        UpdateNumberOfLabels(viewModel);
        UpdateInfoLabel(viewModel);
        viewModel.RefreshPreview();
    }
    
    public static void UpdateColorStyle(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.Labels.UpdateParallel(item =>
        {
            item.ColorStyle = viewModel.ColorStyle;
        });
    }
        
    public static void UpdateBorderStyle(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.Labels.UpdateParallel(item =>
        {
            item.BorderStyle = viewModel.BorderStyle;
        });
    }
        
    public static void UpdateTemplate(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.Template = viewModel.Template;
            
        viewModel.CurrentFile?.Data.LabelLetters.UpdateParallel(item =>
        {
            // Letters whose key is below the template's LabelLength stay visible and the rest
            // collapse. For example, LabelLength 6 shows keys 0 to 5. MaximumLabels counts only
            // visible letters.
            item.Value.Visibility = item.Key < viewModel.Template.Data.LabelLength ? Visibility.Visible : Visibility.Collapsed;
        });
            
        // Templates without a media type clear it, so it is neither printed nor validated in
        // GetTapeLabelList.
        if (!viewModel.Template.Data.UsingMediaType)
        {
            viewModel.MediaType = string.Empty;
        }
        if (viewModel.LabelDocument.Labels != null)
        {

            // Page size depends on how many labels there are and where printing starts on the
            // page.
            viewModel.PageSize = viewModel.Template.Data.GetPageSize(viewModel.LabelDocument.Labels.Count,
                viewModel.StartPosition).ToSize();
        }
    }
        
    public static void UpdateAlignment(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel.LabelDocument.Labels == null) return;

        // Only barcode labels carry alignment; the info label is left untouched.
        viewModel.LabelDocument.Labels.Where(item => item is PrintedBarcodeLabel).Cast<PrintedBarcodeLabel>().UpdateParallel(item =>
        {
            item.Alignment = viewModel.Alignment;
        });
    }
        
    public static void UpdateAdvancedOptions(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel.LabelDocument.Labels == null) return;

        viewModel.LabelDocument.Labels.Where(item => item is PrintedBarcodeLabel).Cast<PrintedBarcodeLabel>().UpdateParallel(item =>
        {
            item.AdvancedOptions = viewModel.AdvancedOptions;
        });
    }
    
    public static void UpdateLabelDescription(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel.LabelDocument.Labels == null) return;

        viewModel.LabelDocument.Labels.Where(item => item is PrintedBarcodeLabel).Cast<PrintedBarcodeLabel>().UpdateParallel(item =>
        {
            item.LabelDescription = viewModel.LabelDescription;
        });
    }
        
    public static void UpdateMediaType(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel.LabelDocument.Labels == null) return;

        viewModel.LabelDocument.Labels.Where(item => item is PrintedBarcodeLabel).Cast<PrintedBarcodeLabel>().UpdateParallel(item =>
        {
            item.MediaType = viewModel.MediaType;
        });
    }
        
    public static void UpdateLeftMargin(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.PrinterMarginLeft = viewModel.LeftMargin;
    }

    public static void UpdateTopMargin(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.PrinterMarginTop = viewModel.TopMargin;
    }
        
    /// <summary>
    /// Only copies the value; PageSize is recomputed in UpdateTemplate and CreateNewLabelList, not
    /// here.
    /// </summary>
    public static void UpdateStartPosition(AutomaticModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.StartPosition = viewModel.StartPosition;
    }

    public static void UpdateNumberOfLabels(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel?.LabelDocument?.Labels == null)
        {
            CreateNewLabelList(viewModel);
            
            return;
        }
            
        // Info labels are excluded from the count, so an active info label does not force a
        // rebuild. A rebuild replaces all existing barcode labels.
        if (viewModel.LabelDocument.Labels.Count(item => !(item is PrintedInfoLabel)) != viewModel.NumberOfLabels)
        {
            CreateNewLabelList(viewModel);
        }
    }

    /// <summary>
    /// Replaces the label list, re-adds the info label, then sizes the page from the total count,
    /// which includes the info label.
    /// </summary>
    public static void CreateNewLabelList(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel?.LabelDocument == null) return;
            
        // Update LabelDocument
        viewModel.LabelDocument.Labels = GetTapeLabelList(viewModel);
        
        // Update info label
        UpdateInfoLabel(viewModel);
            
        // Update PageSize
        if (viewModel.LabelDocument.Template != null)
        {
            viewModel.PageSize = viewModel.LabelDocument.Template.Data.GetPageSize(viewModel.LabelDocument.Labels.Count, viewModel.LabelDocument.StartPosition).ToSize();
        }
    }

    public static void UpdateInfoLabel(AutomaticModeEditorViewModel viewModel)
    {
        if (viewModel?.LabelDocument?.Labels == null)
        {
            return;
        }

        // ToList takes a snapshot first, because removing items from a list while enumerating it
        // would throw.
        viewModel.LabelDocument.Labels.Where(item => item is PrintedInfoLabel).ToList()
            .ForEach(item => viewModel.LabelDocument.Labels.Remove(item));

        if (!viewModel.InfoLabelActive)
        {
            return;
        }

        // The info label takes the current styles and options at insert time. Index 0 makes it the
        // first label in the document.
        var infoLabel = new PrintedInfoLabel()
        {
            InfoLabelFile = viewModel.InfoLabel,
            BorderStyle = viewModel.BorderStyle,
            ColorStyle = viewModel.ColorStyle,
            AdvancedOptions = viewModel.AdvancedOptions,
        };
        viewModel.LabelDocument.Labels.Insert(0, infoLabel);
    }
        
    /// <summary>
    /// Returns an empty list in three cases: a required setting is missing, reading the letters
    /// fails, or the identifier does not match the supported pattern.
    /// </summary>
    public static IList<PrintedBaseLabel> GetTapeLabelList(AutomaticModeEditorViewModel viewModel)
    {
        var labelList = new List<PrintedBaseLabel>();
            
        if (viewModel?.CurrentFile == null || viewModel.Alignment == null || viewModel.ColorStyle == null || viewModel.BorderStyle == null || viewModel.Template == null)
        {
            return labelList;
        }
            
        var arrayLength = viewModel.Template.Data.LabelLength;
        var mediaTypeText = string.Empty;

        if (viewModel.Template.Data.UsingMediaType)
        {
            mediaTypeText = viewModel.MediaType;
        }
            
        // Start Identifier
        var startIdentifier = new char[arrayLength];

        // Supported Characters
        var supportedCharacters = new string[arrayLength];

        // Is changeable / variable
        var changeableLetters = new bool[arrayLength];

        // Check if the given string contain supported characters
        string startIdentifierString;

        try
        {
            for (int i = 0; i < arrayLength; i++)
            {
                // Uses the first character of each letter's text. Empty text or a missing key
                // throws, and the catch below turns that into an empty list.
                startIdentifier[i] = viewModel.CurrentFile.Data.LabelLetters[i].Text[0];

                // Each position steps through the numbers set if its start character belongs to
                // it, otherwise through the letters set.
                supportedCharacters[i] = Statics.SupportedCharactersNumbers.Contains(startIdentifier[i].ToString())
                    ? Statics.SupportedCharactersNumbers
                    : Statics.SupportedCharactersLetters;

                changeableLetters[i] = viewModel.CurrentFile.Data.LabelLetters[i].Mode == LabelLetterMode.Variable;
            }
        }
        catch (Exception e)
        {
            return labelList;
        }

        startIdentifierString = new string(startIdentifier);
            
        // The identifier and media type text are validated together as one string.
        if (!Regex.IsMatch(startIdentifierString + mediaTypeText, Statics.SupportedCharactersRegexPattern))
        {
            return labelList;
        }
            
        // Caps the count at the number of distinct identifiers the variable letters can form, so
        // identifiers never wrap and repeat. For example, two variable letters from a set of n
        // characters allow n×n labels.
        var number = Math.Min(viewModel.NumberOfLabels, MaximumLabels(viewModel.CurrentFile.Data.LabelLetters));

        for (long i = 0; i < number; i++)
        {
            // The first label uses the start identifier as typed; each later one advances the
            // previous array by one step. GetSuccessorLabel changes the array in place, so each
            // Identifier is built as a new string.
            startIdentifier = labelList.Any() ? GetSuccessorLabel(startIdentifier, changeableLetters, supportedCharacters) : startIdentifierString.ToCharArray();

            labelList.Add(new PrintedBarcodeLabel()
            {
                Alignment = viewModel.Alignment,
                BorderStyle = viewModel.BorderStyle,
                ColorStyle = viewModel.ColorStyle,
                AdvancedOptions = viewModel.AdvancedOptions,
                LabelDescription = viewModel.LabelDescription,
                Identifier = new string(startIdentifier),
                MediaType = mediaTypeText
            });
        }
        
        return labelList;
    }

    /// <summary>
    /// Returns the character that lies gap places after digit in its own set, wrapping at the end.
    /// Empty or multi-character input gives an empty string.
    /// </summary>
    public static string GetSuccessorDigit(string digit, int gap = 1)
    {
        if (string.IsNullOrEmpty(digit) || digit.Length != 1)
        {
            return string.Empty;
        }
            
        var chars = Statics.SupportedCharactersNumbers.Contains(digit) ? Statics.SupportedCharactersNumbers : Statics.SupportedCharactersLetters;
            
        // Reduces gap until it is no larger than the set length. For example, gap 4 in a
        // 3-character set becomes 1.
        while (gap > chars.Length)
        {
            gap -= chars.Length;
        }

        // Doubling the set keeps index + gap in range. For the set ABC, 'C' with gap 1 is at index
        // 2 of ABCABC, and index 3 gives 'A'.
        chars += chars;
            
        var index = chars.IndexOf(digit, StringComparison.InvariantCulture);
            
        return chars[index + gap].ToString();
    }
        
    /// Method to determine the last label depending on the supported characters
    public static char[] GetLastLabel(char[] label, bool[] variable, long count)
    {
        // The set for each position is chosen from its current character. The label is then
        // advanced count steps, so count = n − 1 gives the n-th label counted from this one.
        var characterSets = new string[label.Length];
        for (int i = 0; i < label.Length; i++)
        {
            characterSets[i] = Statics.SupportedCharactersNumbers.Contains(label[i].ToString()) ? Statics.SupportedCharactersNumbers : Statics.SupportedCharactersLetters;
        }

        return GetSuccessorLabel(label, variable, characterSets, count);
    }

    /// Method to determine the next successor of the letter array
    public static char[] GetSuccessorLabel(char[] label, bool[] variable, string[] characterSets, long gap = 1)
    {
        // Do this x times (x = gap)
        for (long d = 1; d <= gap; d++)
        {
            // Start by the last letter
            for (var i = label.Length - 1; i >= 0; i--)
            {
                // If letter is a letter marked as variable create the next letter
                if (variable[i])
                {
                    // If next letter is possible set it
                    if (characterSets[i].IndexOf(label[i]) < characterSets[i].Length - 1)
                    {
                        // Advances this position and stops. Fixed positions are skipped without
                        // stopping a carry. For example, with set ABC and both positions variable,
                        // "AC" resets 'C' to 'A', carries, and turns 'A' into 'B', giving "BA".
                        label[i] = characterSets[i][characterSets[i].IndexOf(label[i]) + 1];
                        // Breaking here ends the carry, so positions further left keep their
                        // characters.
                        break;
                    }
                    // Else start from the beginning 
                    label[i] = characterSets[i][0];
                }
            }
        }


        // Returns the same array it was given, now changed. If every variable position was at the
        // last character of its set, all of them reset to the first character.
        return label;
    }
        
    /// <summary>
    /// Multiplies the set sizes of all visible variable letters. With no such letters the result is
    /// 1. A letter with empty text throws, and the method returns 0.
    /// </summary>
    public static long MaximumLabels(Dictionary<int, LabelLetter> labelLetters)
    {
        try
        {
            var numbersLength = Statics.SupportedCharactersNumbers.Length;
            var lettersLength = Statics.SupportedCharactersLetters.Length;

            // For example, one variable number letter and one variable letter letter give the
            // numbers set length times the letters set length.
            return labelLetters.Where(item => item.Value.Visibility == Visibility.Visible && item.Value.IsVariable)
                .Aggregate((long)1, (i, model) =>
                    i * (Statics.SupportedCharactersNumbers.Contains(model.Value.Text[0].ToString())
                        ? numbersLength
                        : lettersLength));
        }
        catch (Exception e)
        {
            return 0;
        }
    }
        
    /// <summary>
    /// Same calculation as the dictionary overload, but it reads LabelLetterText from the letter
    /// view models.
    /// </summary>
    public static long MaximumLabels(Collection<LabelLetterViewModel> labelLetters)
    {
        try
        {
            var numbersLength = Statics.SupportedCharactersNumbers.Length;
            var lettersLength = Statics.SupportedCharactersLetters.Length;

            return labelLetters.Where(item => item.Visibility == Visibility.Visible && item.IsVariable)
                .Aggregate((long)1, (i, model) =>
                    i * (Statics.SupportedCharactersNumbers.Contains(model.LabelLetterText[0].ToString())
                        ? numbersLength
                        : lettersLength));
        }
        catch (Exception e)
        {
            // Any failure, such as empty letter text, reports 0 possible labels.
            return 0;
        }
    }
}
