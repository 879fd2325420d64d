/*
 * Backs the template editor's settings pane. Each editable layout value maps onto a property of
 * the selected Template, and each change goes through SetNewValueAndPushUndo, which writes the
 * value by reflection and records an undo action on that template's own stacks. Dialog commands
 * for fonts, paper size, alignment and metadata show a view in the "RootDialog" DialogHost and
 * apply the result only when it returns true. Most edits are refused with a message when the
 * selected template is read-only. The preview uses faint-black colour and border styles that are
 * built afresh on each read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;
using TLS.Classes.Alignments;
using TLS.Classes.Meta;
using System.Runtime;
using Microsoft.Win32;

namespace TLS.Classes.ViewModels
{
    public class TemplatesEditorTemplateSettingsViewModel : PreviewWindowViewModel
    {
        // Start PropertyChanged
        private SignableJsonFile<Template> _selectedStyle;
        // End PropertyChanged

        public Color DebugColor = Color.FromArgb(20, 0, 0, 0);

        #region ctor

        /// <summary>
        /// Alignment lives on this view model, not on the Template, yet changes to it are still
        /// recorded on the selected template's undo stack.
        /// </summary>
        private IAlignment _alignment = new BarcodeHorizontalTextAtTopAlignment();

        public TemplatesEditorTemplateSettingsViewModel()
        {
            // Zoom is inherited from PreviewWindowViewModel; the preview starts at 100 percent.
            Zoom = 100; // %
        }

        #endregion

        #region Commands and associated properties

        /// <summary>
        /// Method to open a font picker and apply the result to the selected TemplateStyle
        /// </summary>
        public ICommand SelectLabelFontCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
        {
            // The read-only check comes first, so no font dialog opens for a template that cannot
            // be edited.
            if (await IsStyleReadOnlyAsync()) return;

            var font = await PickAFont(SelectedStyle?.Data?.LabelFont, dialogOpenedEventHandler);
            // If the dialog is cancelled, PickAFont returns the same font object. The equality
            // check in SetNewValueAndPushUndo then sees no change and records no undo entry.
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LabelFont), font);
        });

        /// <summary>
        /// Method to open a font picker and apply the result to the selected TemplateStyle
        /// </summary>
        public ICommand SelectMediaTypeFontCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
        {
            if (await IsStyleReadOnlyAsync()) return;

            var font = await PickAFont(SelectedStyle.Data.MediaTypeFont, dialogOpenedEventHandler);
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.MediaTypeFont), font);
        });

        /// <summary>
        /// Method to open a font picker and apply the result to the selected TemplateStyle
        /// </summary>
        public ICommand SelectLabelDescriptionFontCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
        {
            if (await IsStyleReadOnlyAsync()) return;

            var font = await PickAFont(SelectedStyle.Data.CustomTextFont, dialogOpenedEventHandler);
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.CustomTextFont), font);
        });

        public ICommand SelectAlignmentCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
        {
            // The dialog's view model starts from the current alignment and the same preview data
            // used by this view model.
            var vm = new AlignmentSelectionViewModel { SelectedAlignment = Alignment, AlignmentPreviewData = AlignmentPreviewData };

            var result = await DialogHost.Show(new AlignmentSelectionControl { DataContext = vm }, "RootDialog", dialogOpenedEventHandler);
            // Only an explicit true result applies the choice; any other result leaves Alignment
            // untouched. No read-only check is made here, because the value belongs to this view
            // model.
            if (result is bool b && b)
            {
                SetNewValueAndPushUndo(this, nameof(Alignment), vm.SelectedAlignment);
            }
        });

        /// <summary>
        /// Built anew on every read, so each binding gets a separate instance. DebugColor's alpha
        /// of 20 draws foreground, barcode and borders as faint black over a white background.
        /// </summary>
        public SignableJsonFile<ColorStyle> ColorStyle => new SignableJsonFile<ColorStyle>
        { 
            Data = new ColorStyle
            {
                BarcodeColor = DebugColor,
                DefaultColors = new ColorStyleTriple
                {
                    BackgroundColor = Color.White,
                    ForegroundColor = DebugColor,
                    BorderColor = DebugColor
                }
            }
        };

        /// <summary>
        /// Unlike ColorStyle, this uses solid black and sets no background colour; it feeds
        /// AlignmentPreviewData.
        /// </summary>
        public SignableJsonFile<ColorStyle> AlignmentSelectionColorStyle => new SignableJsonFile<ColorStyle>
        {
            Data = new ColorStyle
            {
                BarcodeColor = Color.Black,
                DefaultColors = new ColorStyleTriple
                {
                    ForegroundColor = Color.Black,
                    BorderColor = Color.Black
                }
            }
        };

        /// <summary>
        /// One-unit borders on all four sides in DebugColor, again rebuilt on each read.
        /// </summary>
        public SignableJsonFile<BorderStyle> BorderStyle => new SignableJsonFile<BorderStyle>
        {
            Data = new BorderStyle
            {
                LeftBorder = new LeftBorderLineStyle
                {
                    Width = 1,
                    Color = DebugColor
                },
                TopBorder = new TopBorderLineStyle
                {
                    Width = 1,
                    Color = DebugColor
                },
                RightBorder = new RightBorderLineStyle
                {
                    Width = 1,
                    Color = DebugColor
                },
                BottomBorder = new BottomBorderLineStyle
                {
                    Width = 1,
                    Color = DebugColor
                },
            }
        };

        /// <summary>
        /// Generic TLS100 label description
        /// </summary>
        public SignableJsonFile<LabelDescription> LabelDescription => LabelDescriptionStatics.LabelDescriptionFromId(Guid.Parse("924cc35a-f513-4cba-addc-7953a324e470"));

        public IAlignment Alignment
        {
            get => _alignment;
            set
            {
                if (_alignment == value)
                {
                    return;
                }

                _alignment = value;
                // Passing null raises a change for every property, which also refreshes
                // AlignmentText and AlignmentPreviewData.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Looks up a localized display name keyed by the alignment's class name, for example
        /// BarcodeHorizontalTextAtTopAlignment for the default. If the translation has no entry,
        /// the raw class name is shown; a null alignment yields an empty string.
        /// </summary>
        public string AlignmentText =>
                Language.Instance.CurrenTranslation.Components.AlignmentSelection.AlignmentNames.ContainsKey(
                    Alignment?.GetType().Name ?? string.Empty)
                ? Language.Instance.CurrenTranslation.Components.AlignmentSelection.AlignmentNames[
                    Alignment?.GetType().Name ?? string.Empty]
                : Alignment?.GetType().Name ?? string.Empty;

        /// <summary>
        /// Rebuilt on each read around the currently selected template, with fixed sample
        /// identifier and media type text.
        /// </summary>
        public AlignmentPreviewViewModel AlignmentPreviewData => new AlignmentPreviewViewModel
        {
            AdvancedOptions = AdvancedOptions.None,
            ColorStyle = AlignmentSelectionColorStyle,
            BorderStyle = BorderStyle,
            LabelDescription = LabelDescription,
            Identifier = "TLS100",
            MediaType = "XX",
            LabelDocument = new LabelDocument(SelectedStyle),
        };


        public ICommand SelectPaperSizeCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
        {
            if (await IsStyleReadOnlyAsync()) return;

            // The dialog starts from the template's current values. Nothing is written until the
            // dialog returns true.
            var vm = new PaperSizeViewModel(SelectedStyle.Data.ContinuousPaper, SelectedStyle.Data.PageSize);

            var result = await DialogHost.Show(new PaperSizeControl { DataContext = vm }, "RootDialog", dialogOpenedEventHandler);
            if (result is bool b && b)
            {
                // Two separate calls push two undo entries, so reverting a change to both settings
                // takes two Undo steps. A setting that did not change pushes nothing.
                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.ContinuousPaper), vm.ContinousPaper);
                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.PageSize), vm.PaperSize);
                // Refreshes every binding, since no single property name covers both values.
                OnPropertyChanged(null);
            }
        });

        public ICommand EditMetaData => new DelegateCommand(async () =>
        {
            // Unlike the other commands, this one does not refuse read-only templates; it passes
            // ReadOnly into the dialog instead.
            if (SelectedStyle == null)
            {
                return;
            }
            // The dialog edits a JSON clone, so cancelling leaves the template's metadata
            // untouched.
            var vm = new MetaDataViewModel { MetaData = SelectedStyle.Data.MetaData.JsonClone(), ReadOnly = SelectedStyle.ReadOnly };
            var result = await DialogHost.Show(new MetaDataControl { DataContext = vm }, "RootDialog");
            if (result is bool b && b)
            {
                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.MetaData), vm.MetaData);
            }
        });

        #endregion

        #region Two way bindings with View

        public SignableJsonFile<Template> SelectedStyle { 
            get => _selectedStyle;
            set
            {
                // Reference comparison: reassigning the same template does nothing, so
                // LabelDocument is only rebuilt for a different file.
                if (_selectedStyle == value)
                {
                    return;
                }

                _selectedStyle = value;
                // The preview control reads LabelDocument.Template before it builds the mock page.
                LabelDocument = new LabelDocument(value);
                // Null refreshes all bindings, because every layout property and the undo/redo
                // state read from the newly selected template.
                OnPropertyChanged(null);
            }
        }

        public int ColumnsPerPage
        {
            // Each getter falls back to 0 (or false for UsingMediaType) when no template is
            // selected, so bindings have a value before any selection.
            get => SelectedStyle?.Data.ColumnsPerPage ?? 0;
            set
            {
                // A read-only template rejects the edit after a message is shown, and the stored
                // value stays as it was.
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.ColumnsPerPage), value);
                // Only this property is raised here; the undo and redo properties are raised
                // inside SetNewValueAndPushUndo.
                OnPropertyChanged(nameof(ColumnsPerPage));
            }
        }

        public int LabelsPerPage
        {
            get => SelectedStyle?.Data.LabelsPerPage ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LabelsPerPage), value);
                OnPropertyChanged(nameof(LabelsPerPage));
            }
        }

        public int LabelLength
        {
            get => SelectedStyle?.Data.LabelLength ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LabelLength), value);
                // Unlike the other numeric setters, which raise only their own name, LabelLength
                // raises a change for every property.
                OnPropertyChanged(null);
            }
        }

        public bool UsingMediaType
        {
            get => SelectedStyle?.Data.UsingMediaType ?? false;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.UsingMediaType), value);
                OnPropertyChanged(nameof(UsingMediaType));

            }
        }

        public double OverallOffsetX
        {
            get => SelectedStyle?.Data.OverallOffsetX ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.OverallOffsetX), value);
                OnPropertyChanged(nameof(OverallOffsetX));
            }
        }

        public double OverallOffsetY
        {
            get => SelectedStyle?.Data.OverallOffsetY ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.OverallOffsetY), value);
                OnPropertyChanged(nameof(OverallOffsetY));
            }
        }

        public double OffsetNextRow
        {
            get => SelectedStyle?.Data.OffsetNextRow ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.OffsetNextRow), value);
                OnPropertyChanged(nameof(OffsetNextRow));
            }
        }

        public double OffsetNextColumn
        {
            get => SelectedStyle?.Data.OffsetNextColumn ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.OffsetNextColumn), value);
                OnPropertyChanged(nameof(OffsetNextColumn));
            }
        }

        public double LabelWidth
        {
            get => SelectedStyle?.Data.LabelWidth ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LabelWidth), value);
                OnPropertyChanged(nameof(LabelWidth));
            }
        }

        public double LabelHeight
        {
            get => SelectedStyle?.Data.LabelHeight ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LabelHeight), value);
                OnPropertyChanged(nameof(LabelHeight));
                // BarcodeHeight is derived from LabelHeight, so it must be refreshed too.
                OnPropertyChanged(nameof(BarcodeHeight));
            }
        }

        public double LetterBoxWidth
        {
            get => SelectedStyle?.Data.LetterBoxWidth ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LetterBoxWidth), value);
                OnPropertyChanged(nameof(LetterBoxWidth));
            }
        }

        public double LetterBoxHeight
        {
            get => SelectedStyle?.Data.LetterBoxHeight ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.LetterBoxHeight), value);
                OnPropertyChanged(nameof(LetterBoxHeight));
                OnPropertyChanged(nameof(BarcodeHeight));
            }
        }

        public double BarcodeHeight
        {
            // Not stored: it is the label height left over after the letter box, clamped at 0 and
            // rounded to two decimals. Example: LabelHeight 30 and LetterBoxHeight 8 give 22.
            get => Math.Round(Math.Max(0, LabelHeight - LetterBoxHeight), 2);
            // Setting it writes LetterBoxHeight instead, so it goes through that setter's
            // read-only check and undo entry. Example: with LabelHeight 30, setting 25 makes
            // LetterBoxHeight 5, and setting 40 clamps LetterBoxHeight to 0.
            set => LetterBoxHeight = Math.Round(Math.Max(0, LabelHeight - value), 2);
        }

        public double OffsetBoxX
        {
            get => SelectedStyle?.Data.OffsetBoxX ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.OffsetBoxX), value);
                OnPropertyChanged(nameof(OffsetBoxX));
            }
        }

        public double BarcodeWidth
        {
            get => SelectedStyle?.Data.BarcodeWidth ?? 0;
            set
            {
                if (IsStyleReadOnly()) return;

                SetNewValueAndPushUndo(SelectedStyle.Data, nameof(Template.BarcodeWidth), value);
                OnPropertyChanged(nameof(BarcodeWidth));
            }
        }

        #endregion

        #region Undo pushing

        /// <summary>
        /// Sets a property by name through reflection and records the change for undo. An unknown
        /// name is ignored. Change detection compares the values for equality, so equal values count
        /// as no change. If the old value is null, nothing is set. newValue must be non-null whenever the
        /// old value is not null.
        /// </summary>
        private void SetNewValueAndPushUndo(object obj, string propertyname, object newValue, bool pushedFromRedo = false)
        {
            // Looked up on the runtime type, so obj can be the Template data or this view model,
            // as for Alignment.
            var prop = obj.GetType().GetProperty(propertyname);
            if (prop == null)
            {
                return;
            }

            var oldValue = prop.GetValue(obj);

            if (oldValue != null && !object.Equals(oldValue, newValue))
            {
                // The undo action captures obj, prop and both values. When run, it restores the
                // old value and pushes a redo action that reapplies newValue. Example: setting
                // LabelHeight from 30 to 35 pushes an undo entry. Undo restores 30 and pushes a
                // redo entry. Redo calls this method again with 35, which pushes a fresh undo
                // entry.
                SelectedStyle?.Data.UndoStack.Push(new UndoStackAction
                {
                    Description = $"Undo setting {propertyname} of {obj} to {newValue}",
                    Action = () =>
                    {
                        prop.SetValue(obj, oldValue);
                        // Raised on this view model under the Template property name, which
                        // matches the wrapper property of the same name here, so the bound control
                        // refreshes.
                        OnPropertyChanged(propertyname);
                        SelectedStyle.RefreshUnsavedChanges();
                        SelectedStyle.Data.RedoStack.Push(new UndoStackAction
                        {
                            Action = () =>
                            {
                                // pushedFromRedo stops this call from clearing the remaining redo
                                // stack, so several undone steps can be redone in turn.
                                SetNewValueAndPushUndo(obj, propertyname, newValue, pushedFromRedo: true);
                                OnPropertyChanged(propertyname);
                            },
                            Description = $"Redo setting {propertyname} of {obj} to {newValue}"
                        });
                    }
                });

                OnPropertyChanged(nameof(LastUndoAction));
                OnPropertyChanged(nameof(UndoAvailable));

                prop.SetValue(obj, newValue);
                SelectedStyle?.RefreshUnsavedChanges();

                // A fresh edit discards the redo history. Redo replays skip this step so the
                // remaining redo entries survive.
                if (!pushedFromRedo)
                {
                    SelectedStyle?.Data.RedoStack.Clear();
                    OnPropertyChanged(nameof(LastRedoAction));
                    OnPropertyChanged(nameof(RedoAvailable));
                }
            }
        }

        #endregion

        #region Static style properties

        /// <summary>
        /// With no template, the null-conditional count is null, and a comparison of null with 0 is
        /// false.
        /// </summary>
        public bool UndoAvailable => SelectedStyle?.Data?.UndoStack.Count > 0;

        /// <summary>
        /// FirstOrDefault takes the first enumerated entry, which for a Stack&lt;T&gt; is the one
        /// Pop returns next. It yields an empty string when the stack is empty.
        /// </summary>
        public string LastUndoAction => SelectedStyle?.Data?.UndoStack.FirstOrDefault()?.Description ?? "";

        public bool RedoAvailable => SelectedStyle?.Data?.RedoStack.Count > 0;

        public string LastRedoAction => SelectedStyle?.Data?.RedoStack.FirstOrDefault()?.Description ?? "";

        public bool IsSelectedStyleNotNull => SelectedStyle != null;

        /// <summary>
        /// Awaits the message before returning true, so async commands continue only after the user
        /// dismisses it. A template must be selected.
        /// </summary>
        public async Task<bool> IsStyleReadOnlyAsync()
        {
            if (SelectedStyle.ReadOnly)
            {
                await Language.ShowLocalizedMessage(
                Language.Instance.CurrenTranslation.Components.Messages.TemplateIsReadOnlyCloneFirstMessage, MessageBoxButton.OK,
                MessageBoxImage.Exclamation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Synchronous variant for property setters, which cannot await. The message is started but
        /// not awaited, and the result comes straight from ReadOnly.
        /// </summary>
        public bool IsStyleReadOnly()
        {
            if (SelectedStyle.ReadOnly)
            {
                Language.ShowLocalizedMessage(
                Language.Instance.CurrenTranslation.Components.Messages.TemplateIsReadOnlyCloneFirstMessage, MessageBoxButton.OK,
                MessageBoxImage.Exclamation);
            }
            return SelectedStyle.ReadOnly;
        }

        #endregion

        /// <summary>
        /// Loads the font list starting from defaultFont. It returns the picked font only on a true
        /// dialog result; otherwise it returns defaultFont itself, which the equality check
        /// downstream treats as no change.
        /// </summary>
        private async Task<LabelFont> PickAFont(LabelFont defaultFont, DialogOpenedEventHandler dialogOpenedEventHandler)
        {
            var vm = new FontPickerWindowViewModel();
            await vm.LoadFonts(defaultFont);

            var result = await DialogHost.Show(new FontPickerControl { DataContext = vm }, "RootDialog", dialogOpenedEventHandler);
            if (result is bool b && b)
            {
                return vm.LabelFont;
            }
            return defaultFont;
        }

        public void Undo()
        {
            if (SelectedStyle == null)
                return;

            if (!SelectedStyle.Data.UndoStack.Any())
                return;

            // The popped action restores the old value and pushes the matching redo entry. The
            // four notifications that follow refresh the undo/redo availability and descriptions.
            var action = SelectedStyle.Data.UndoStack.Pop();
            action.Action();

            OnPropertyChanged(nameof(LastUndoAction));
            OnPropertyChanged(nameof(UndoAvailable));
            OnPropertyChanged(nameof(LastRedoAction));
            OnPropertyChanged(nameof(RedoAvailable));
        }

        public void Redo()
        {
            if (SelectedStyle == null)
                return;

            if (!SelectedStyle.Data.RedoStack.Any())
                return;

            // Running a redo action re-enters SetNewValueAndPushUndo, which pushes a new undo
            // entry, so both stacks change and all four state properties are raised.
            var action = SelectedStyle.Data.RedoStack.Pop();
            action.Action();

            OnPropertyChanged(nameof(LastUndoAction));
            OnPropertyChanged(nameof(UndoAvailable));
            OnPropertyChanged(nameof(LastRedoAction));
            OnPropertyChanged(nameof(RedoAvailable));
        }
    }
}
