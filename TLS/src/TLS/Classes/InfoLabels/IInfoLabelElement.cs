/*
 * Defines an element of an info-label pattern. It has a display name, the pattern variable it
 * stands for, highlight flags, and commands for mouse enter and leave on the element and on its
 * plus button. It also has a value, a width and a height, all computed from a LabelDocument; the
 * width and height are measured with the given graphics, font and rectangle.
 */
using PdfSharp.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using TLS.Classes.Helpers;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels
{
  public interface IInfoLabelElement : INotifyPropertyChanged
  {
    string DisplayName { get; set; }
    string PatternVariable { get; set; }
    bool IsEditable { get; }
    bool IsHighlighted { get; set; }
    bool IsPlusButtonHighlighted { get; set; }
    string GetValue(LabelDocument labelDocument);

    [DataMember] string Type { get; }

    DelegateCommand MouseEnterCommand { get; }
    DelegateCommand MouseLeaveCommand { get; }
    DelegateCommand MouseEnterOnPlusButtonCommand { get; }
    DelegateCommand MouseLeaveOnPlusButtonCommand { get; }

    double Width(LabelDocument d, XGraphics g, XFont f, XRect r);
    double Height(LabelDocument d, XGraphics g, XFont f, XRect r);
  }
}
