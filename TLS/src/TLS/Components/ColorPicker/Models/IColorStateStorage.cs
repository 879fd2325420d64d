/*
 * Holds a ColorState for a colour picker, with a getter and a setter.
 */
namespace TLS.Components.ColorPicker.Models
{
  public interface IColorStateStorage
  {
    ColorState ColorState { get; set; }
  }
}
