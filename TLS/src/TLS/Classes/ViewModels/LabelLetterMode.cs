/*
 * Label letter mode, Fixed or Variable, numbered from 1.
 */
namespace TLS.Classes.ViewModels
{
  public enum LabelLetterMode
  {
    Fixed = 1,
    Variable = 2
  }
}
