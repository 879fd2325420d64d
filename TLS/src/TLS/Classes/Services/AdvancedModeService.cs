using System.Text.RegularExpressions;
using TLS.Classes.Extensions;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services;

/// <summary>
/// Provides services for managing advanced label mode operations including template updates, 
/// label list creation, information label management, and batch label operations.
/// </summary>
public static class AdvancedModeService
{
    /// <summary>
    /// Updates all components of the advanced mode editor view model including template, margins, position, and refreshes preview.
    /// </summary>
    /// <param name="viewModel">The view model to update.</param>
    public static void UpdateAll(AdvancedModeEditorViewModel viewModel)
    {
        // The label list has to be rebuilt first because UpdateTemplate and UpdateInfoLabel work
        // on LabelDocument.Labels, and the preview is refreshed only after all values are copied.
        CreateNewLabelList(viewModel);
        // The page size computed in UpdateTemplate reads StartPosition, so StartPosition is set
        // first.
        UpdateStartPosition(viewModel);
        UpdateTemplate(viewModel);
        UpdateLeftMargin(viewModel);
        UpdateTopMargin(viewModel);
        UpdateInfoLabel(viewModel);
        viewModel.RefreshPreview();
    }

    /// <summary>
    /// Updates the start position of the label document.
    /// </summary>
    /// <param name="viewModel">The view model containing the new start position.</param>
    public static void UpdateStartPosition(AdvancedModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.StartPosition = viewModel.StartPosition;
    }

    /// <summary>
    /// Updates the left printer margin of the label document.
    /// </summary>
    /// <param name="viewModel">The view model containing the new left margin value.</param>
    public static void UpdateLeftMargin(AdvancedModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.PrinterMarginLeft = viewModel.LeftMargin;
    }

    /// <summary>
    /// Updates the top printer margin of the label document.
    /// </summary>
    /// <param name="viewModel">The view model containing the new top margin value.</param>
    public static void UpdateTopMargin(AdvancedModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.PrinterMarginTop = viewModel.TopMargin;
    }

    /// <summary>
    /// Updates the template and page size based on current label document content.
    /// </summary>
    /// <param name="viewModel">The view model containing the template to update.</param>
    public static void UpdateTemplate(AdvancedModeEditorViewModel viewModel)
    {
        viewModel.LabelDocument.Template = viewModel.Template;
        if (viewModel.LabelDocument.Labels != null)
        {
            // The page height on continuous paper depends on the label count, so it is
            // recalculated whenever the template changes.
            viewModel.PageSize = viewModel.Template.Data.GetPageSize(viewModel.LabelDocument.Labels.Count, viewModel.LabelDocument.StartPosition).ToSize();
        }
    }

    /// <summary>
    /// Creates a new label list from the current file and updates related components.
    /// </summary>
    /// <param name="viewModel">The view model containing the label document and file.</param>
    public static void CreateNewLabelList(AdvancedModeEditorViewModel viewModel)
    {
        if (viewModel?.LabelDocument == null || viewModel.CurrentFile == null)
            return;

        uint index = 0;
        // Labels are numbered from 1 in file order each time the list is rebuilt, so indexes stay
        // continuous after labels are added or removed.
        viewModel.CurrentFile.Data.Labels.ForEach(item => item.Index = ++index);
        // A new list is created for the document, so adding the info label to it does not change
        // the labels in the file.
        viewModel.LabelDocument.Labels = viewModel.CurrentFile.Data.Labels.Cast<PrintedBaseLabel>().ToList();
        UpdateInfoLabel(viewModel);
        if (viewModel.LabelDocument.Template != null)
        {
            viewModel.PageSize = viewModel.LabelDocument.Template.Data.GetPageSize(viewModel.LabelDocument.Labels.Count, viewModel.LabelDocument.StartPosition).ToSize();
        }
    }

    /// <summary>
    /// Updates the information label in the label document based on the current state of the labels list and configured settings.
    /// </summary>
    /// <param name="viewModel">The view model is not null and the labels document is properly initialized before calling this method.</param>
    /// <remarks>
    /// This method first removes any existing info labels from the document and then optionally creates a new info label if the info label functionality is active. New info labels inherit their styling properties from the first existing barcode label, if available.
    /// </remarks>
    public static void UpdateInfoLabel(AdvancedModeEditorViewModel viewModel)
    {
        if (viewModel?.LabelDocument?.Labels == null)
            return;
        // Existing info labels are removed first so repeated calls never leave more than one at
        // the head of the list.
        viewModel.LabelDocument.Labels
            .Where(item => item is PrintedInfoLabel)
            .ToList()
            .ForEach(item => viewModel.LabelDocument.Labels.Remove(item));

        if (viewModel.InfoLabelActive)
        {
            // Styling is taken from the first label of the view model, not the document; with no
            // labels the styles stay null and the options default to None.
            var infoLabel = new PrintedInfoLabel
            {
                InfoLabelFile = viewModel.InfoLabel,
                BorderStyle = viewModel.Labels.FirstOrDefault()?.BorderStyle,
                ColorStyle = viewModel.Labels.FirstOrDefault()?.ColorStyle,
                AdvancedOptions = viewModel.Labels.FirstOrDefault()?.AdvancedOptions ?? AdvancedOptions.None
            };
            // Inserted at index 0 so the info label prints in the first position, before every
            // barcode label.
            viewModel.LabelDocument.Labels.Insert(0, infoLabel);
        }
    }

    /// <summary>
    /// Analyzes text input and extracts valid alphanumeric labels based on template constraints.
    /// </summary>
    /// <param name="template">The template containing label length requirements.</param>
    /// <param name="text">The input text to analyze for valid labels.</param>
    /// <returns>A distinct list of valid labels that match the template's required length.</returns>
    public static List<string> AnalyzeLabels(SignableJsonFile<Template> template, string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return [];

        var labellength = template.Data.OverallLabelLength;
        // Any character other than an ASCII letter or digit acts as a separator; pieces are
        // upper-cased before the duplicate check, so "ab12" and "AB12" count as one label.
        return Regex.Split(text, "[^A-Za-z0-9]")
            .Select(item => item.ToUpper())
            .Where(item => item.Length == labellength)
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// Generates a list of sequential labels based on first label configuration and template settings.
    /// </summary>
    /// <param name="viewModel">The view model containing label letter configurations and label count.</param>
    /// <param name="template">The template containing label length and media type settings.</param>
    /// <returns>A list of generated labels in sequential order.</returns>
    public static List<string> GetLabelsFromFirstLabelConfig(FirstLabelSelectionViewModel viewModel, SignableJsonFile<Template> template)
    {
        var list = new List<string>();
        var labellength = template.Data.LabelLength;
        var media = string.Empty;
        if (template.Data.UsingMediaType)
        {
            media = viewModel.MediaType;
        }

        var start = new char[labellength];
        var sets = new string[labellength];
        var variable = new bool[labellength];

        // A missing letter entry or an empty text throws here; the exception is treated as an
        // incomplete configuration and yields an empty list.
        try
        {
            for (var i = 0; i < labellength; i++)
            {
                start[i] = viewModel.LabelLetters[i].LabelLetterText[0];
                // Each position keeps the character class of its start character, so a digit only
                // counts through digits and a letter only through letters.
                sets[i] = Statics.SupportedCharactersNumbers.Contains(start[i])
                    ? Statics.SupportedCharactersNumbers
                    : Statics.SupportedCharactersLetters;
                variable[i] = viewModel.LabelLetters[i].LabelLetterMode ==
                              LabelLetterMode.Variable;
            }
        }
        catch (Exception)
        {
            return list;
        }

        var label = new string(start);
        // The complete first label including the media type must match the supported pattern
        // before any successors are generated.
        if (!Regex.IsMatch(label + media, Statics.SupportedCharactersRegexPattern))
        {
            return list;
        }

        // Caps the request at the number of distinct labels the variable positions can produce, so
        // the sequence does not run past its last value.
        var addedlabels = Math.Min(viewModel.NumberOfLabels, AutomaticModeService.MaximumLabels(viewModel.LabelLetters));

        for (var i = 0; i < addedlabels; i++)
        {
            // The first pass uses the start label unchanged; each following pass advances the
            // previous label by one step.
            start = !list.Any() ? label.ToCharArray() : AutomaticModeService.GetSuccessorLabel(start, variable, sets, 1);
            list.Add(new string(start) + media);
        }

        return list;
    }

    /// <summary>
    /// Adds multiple labels to the current file using the specified template label configuration.
    /// </summary>
    /// <param name="viewModel">The view model containing the target label file and template information.</param>
    /// <param name="templateLabel">The template label configuration to use for styling new labels.</param>
    /// <param name="labels">The collection of label strings to be added.</param>
    public static void AddListOfLabels(AdvancedModeEditorViewModel viewModel, PrintedBarcodeLabel templateLabel, IList<string> labels)
    {
        if (viewModel.CurrentFile == null) return;

        var hasmediatype = viewModel.Template.Data.UsingMediaType;

        // With media type on, the last two characters are split off as the media type; inputs
        // shorter than two characters depend on how Left and Right handle negative or too large
        // lengths.
        viewModel.CurrentFile.Data.Labels.AddRange(labels.Select(s => new PrintedBarcodeLabel()
        {
            Identifier = hasmediatype ? s.Left(s.Length - 2) : s.ToUpper(),
            MediaType = hasmediatype ? s.Right(2) : string.Empty,
            ColorStyle = templateLabel.ColorStyle,
            BorderStyle = templateLabel.BorderStyle,
            Alignment = templateLabel.Alignment,
            AdvancedOptions = templateLabel.AdvancedOptions,
            LabelDescription = templateLabel.LabelDescription
        }));
    }
}
