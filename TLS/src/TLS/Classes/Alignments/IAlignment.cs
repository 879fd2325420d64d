/*
 * Declares what an alignment provides: visibility, a unique id, and an AlignmentFilter of the
 * parts it carries. It draws a label from one AlignmentDrawParameters bundle and draws each
 * template dimension annotation through its own method.
 */
using System;
using System.Windows;
using Newtonsoft.Json;
using TLS.Classes.Json;

namespace TLS.Classes.Alignments
{
  [Flags]
  public enum AlignmentFilter
  {
    /// <summary>
    /// HasText is 0, the value with no bit set. The other members are single bits that combine, for
    /// example HasBarcode | HasCustomText = 5.
    /// </summary>
    HasText = 0,
    HasBarcode = 1,
    HasLabelDescription = 2,
    HasCustomText = 4,
  }

  public interface IAlignment
  {
    Visibility Visible { get; set; }
    Guid UniqueId { get; }

    AlignmentFilter Filter { get; }

    void Draw(AlignmentDrawParameters parameters);

    //  template info
    void DrawTemplateInfoOffsetFromTop(AlignmentDrawParameters parameters); // line1
    void DrawTemplateInfoOffsetNextRow(AlignmentDrawParameters parameters); // line2
    void DrawTemplateInfoOffsetFromLeft(AlignmentDrawParameters parameters); // line3
    void DrawTemplateInfoOffsetNextColumn(AlignmentDrawParameters parameters); // line4
    void DrawTemplateInfoLabelHeight(AlignmentDrawParameters parameters); // line5
    void DrawTemplateInfoLabelWidth(AlignmentDrawParameters parameters); // line6
    void DrawTemplateInfoBarcodeWidth(AlignmentDrawParameters parameters);  // line7
    void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters); // line8
    /// <summary>
    /// The textbox annotations match the signatures of the barcode-at-top and barcode-at-bottom
    /// functions in TemplateInfoDrawFunctions.
    /// </summary>
    void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters); // line9
    void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters);  // line10
    void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters); // line11
  }
}
