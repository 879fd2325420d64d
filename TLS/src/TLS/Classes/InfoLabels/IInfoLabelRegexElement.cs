/*
 * Info-label element that also carries a regular expression pattern and the RegexOptions to use
 * with it.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Classes.UndoRedo;

namespace TLS.Classes.InfoLabels
{
  public interface IInfoLabelRegexElement : IInfoLabelElement, INotifyPropertyChanged
  {
    string RegexPattern { get; }
    RegexOptions RegexOptions { get; }
  }
}
