/*
 * Edits one image element: a command loads image bytes through a file dialog, and four boolean
 * properties map the element's size mode onto radio-style bindings. Each property reads true only
 * for its own mode, and setting one to true changes Size and refreshes all bindings.
 */
using System;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class InfoLabelElementImageEditorViewModel : BaseViewModel
{
    public ImageElement ImageElement { get; set; } = new();

    public ICommand OpenImageCommand => new DelegateCommand(async () =>
    {
        // A null result leaves the current bytes in place, so cancelling the dialog keeps the old
        // image.
        var openedImage = await FileService.OpenImageFileUsingDialog(50);

        if (openedImage != null)
            ImageElement.Bytes = openedImage;
    });

    public bool OriginalSizeChecked
    {
        get => ImageElement.Size == ImageElementSize.Original;
        set
        {
            // Setting false is ignored, because an unchecked option does not tell which mode to
            // choose. Raising a change for all properties makes the previously checked option
            // report false.
            if (value)
            {
                ImageElement.Size = ImageElementSize.Original;
                OnPropertyChanged(null);
            }
        }
    }

    public bool InLineSizeChecked
    {
        get => ImageElement.Size == ImageElementSize.InLine;
        set
        {
            if (value)
            {
                ImageElement.Size = ImageElementSize.InLine;
                OnPropertyChanged(null);
            }
        }
    }

    public bool CustomSizeChecked
    {
        get => ImageElement.Size == ImageElementSize.Custom;
        set
        {
            if (value)
            {
                ImageElement.Size = ImageElementSize.Custom;
                OnPropertyChanged(null);
            }
        }
    }

    public bool StretchAndFillSizeChecked
    {
        get => ImageElement.Size == ImageElementSize.StretchAndFill;
        set
        {
            if (value)
            {
                ImageElement.Size = ImageElementSize.StretchAndFill;
                OnPropertyChanged(null);
            }
        }
    }
}
