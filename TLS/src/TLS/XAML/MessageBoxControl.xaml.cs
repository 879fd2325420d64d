/*
 * Shows a modal message box inside a MaterialDesign DialogHost and returns the button the user
 * pressed. The two overloads that take a MessageBoxImage map it to a PackIconKind and forward to
 * the matching icon-based overloads. The MessageBoxButton path builds a list of localized custom
 * buttons, calls the custom-button overload, and converts the pressed button back to a
 * MessageBoxResult. The custom-button overload wraps all inputs in a MessageBoxViewModel, and the
 * DialogHost close parameter becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;
using TLS.Classes;
using TLS.Classes.ViewModels;
using Localization = TLS.Classes.Localization;

namespace TLS.XAML
{
  public partial class MessageBoxControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public MessageBoxControl() => InitializeComponent();

    /// <summary>
    /// Converts the image to an icon and forwards to the PackIconKind overload; for example,
    /// Warning becomes PackIconKind.Warning and Question becomes QuestionMarkCircle.
    /// </summary>
    public static async Task<MessageBoxCustomButton?> ShowDialog(string text, string title, List<MessageBoxCustomButton> buttons, MessageBoxImage image, string? expandableMessage)
    {
      // Unmapped image values, such as None, show no icon.
      return await ShowDialog(text,  title,  buttons, image switch 
      {
        MessageBoxImage.Error => PackIconKind.AlertCircleOutline,
        MessageBoxImage.Warning => PackIconKind.Warning,
        MessageBoxImage.Information => PackIconKind.Info,
        MessageBoxImage.Question => PackIconKind.QuestionMarkCircle,
        _ => PackIconKind.None
      }, expandableMessage);
    }

    public static async Task<MessageBoxCustomButton?> ShowDialog(string text, string title, List<MessageBoxCustomButton> buttons, PackIconKind? image, string? expandableMessage)
    {
      // The view model becomes the control's DataContext, so the dialog's text, title, icon and
      // buttons all come from these values; ExpandableMessage may be null.
      MessageBoxViewModel viewModel = new()
      {
        Text = text,
        Title = title,
        Buttons = buttons,
        Image = image,
        ExpandableMessage = expandableMessage
      };

      // Needs a loaded DialogHost with the identifier "MessageBoxDialog". Closing with anything
      // other than a MessageBoxCustomButton, including no parameter, yields null.
      if (await DialogHost.Show(new MessageBoxControl{ DataContext = viewModel}, "MessageBoxDialog") is MessageBoxCustomButton result)
        return result;

      return null;
    }
    
    
    /// <summary>
    /// Uses the same image-to-icon mapping as the custom-button overload, but the caller gets a
    /// MessageBoxResult instead of a button object.
    /// </summary>
    public static async Task<MessageBoxResult?> ShowDialog(string text, string title, MessageBoxButton button, MessageBoxImage image, string? expandableMessage)
    {
      return await ShowDialog(text,  title,  button, image switch 
      {
        MessageBoxImage.Error => PackIconKind.AlertCircleOutline,
        MessageBoxImage.Warning => PackIconKind.Warning,
        MessageBoxImage.Information => PackIconKind.Info,
        MessageBoxImage.Question => PackIconKind.QuestionMarkCircle,
        _ => PackIconKind.None
      }, expandableMessage);
    }
    /// <summary>
    /// Turns a standard MessageBoxButton choice into custom buttons, so both public APIs share one
    /// dialog path.
    /// </summary>
    public static async Task<MessageBoxResult?> ShowDialog(string text, string title, MessageBoxButton button, PackIconKind? image, string? expandableMessage)
    {
      List<MessageBoxCustomButton> buttons = new();
      // Buttons are added in a fixed order: Yes, No, then OK, then Cancel. Each label falls back
      // to English text when no translation is loaded.
      if (button is MessageBoxButton.YesNo or MessageBoxButton.YesNoCancel)
      {
        buttons.Add(new MessageBoxCustomButton { Text = Localization.Language.Instance.CurrenTranslation?.Components.Messages.YesButton.Text ?? "Yes", MessageBoxResult = MessageBoxResult.Yes });
        buttons.Add(new MessageBoxCustomButton { Text = Localization.Language.Instance.CurrenTranslation?.Components.Messages.NoButton.Text ?? "No", MessageBoxResult = MessageBoxResult.No });
      }
      if (button is MessageBoxButton.OK or MessageBoxButton.OKCancel )
      {
        // IsCancel is set only when OK is the sole button; with OKCancel, the separate Cancel
        // button added below takes that role.
        buttons.Add(new MessageBoxCustomButton
        {
          Text = Localization.Language.Instance.CurrenTranslation?.Components.Messages.OkButton.Text ?? "Ok",
          MessageBoxResult = MessageBoxResult.OK,
          IsCancel = button == MessageBoxButton.OK
        });
      }
      // For example, YesNoCancel adds Yes and No, skips the OK block, then adds Cancel, giving
      // three buttons.
      if (button == MessageBoxButton.OKCancel || button == MessageBoxButton.YesNoCancel)
      {
        buttons.Add(new MessageBoxCustomButton
        {
          Text = Localization.Language.Instance.CurrenTranslation?.Components.Messages.CancelButton.Text ?? "Cancel",
          MessageBoxResult = MessageBoxResult.Cancel,
          IsCancel = true,
        });
      }

      MessageBoxCustomButton? pressedButton = await ShowDialog(text, title, buttons, image, expandableMessage);
      // Null when the dialog closed without a button result.
      return pressedButton?.MessageBoxResult;
    }
  }
}
