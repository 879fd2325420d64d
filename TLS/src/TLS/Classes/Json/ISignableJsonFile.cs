/*
 * JSON file with a settable name, an unsaved-changes flag, and asynchronous saving.
 */
using System.Threading.Tasks;

namespace TLS.Classes.Json
{
  public interface ISignableJsonFile
  {
    string FileName { get; set; }
    bool UnsavedChanges { get; }
    Task SaveToFileAsync(string fileName);
    Task SaveAsync();
  }
}
