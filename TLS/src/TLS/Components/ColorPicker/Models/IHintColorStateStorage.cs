/*
 * Holds a separate hint ColorState for a colour picker, with a getter and a setter.
 */
namespace TLS.Components.ColorPicker.Models
{
  public interface IHintColorStateStorage
  {
    ColorState HintColorState { get; set; }
  }
}
