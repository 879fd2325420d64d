/*
 * A regex element that can be edited and exposes its data both as a string and as bytes.
 */
namespace TLS.Classes.InfoLabels
{
  public interface IInfoLabelImageElement : IInfoLabelRegexElement, IEditableInfoLabelElement
  {
    string Data { get; }
    byte[] Bytes { get; }
  }
}
