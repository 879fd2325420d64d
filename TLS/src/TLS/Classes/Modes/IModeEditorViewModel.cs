/*
 * Editor view model holding its current file of T and a template file.
 */
using TLS.Classes.Json;
using TLS.Classes.Templates;

namespace TLS.Classes.Modes
{
  public interface IModeEditorViewModel<T> where T : BasicDataObject
  {
    SignableJsonFile<T> CurrentFile { get; set; }
    SignableJsonFile<Template> Template { get; set; }
  }
}
