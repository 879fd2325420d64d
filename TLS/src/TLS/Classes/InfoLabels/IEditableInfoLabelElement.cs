/*
 * An element whose Edit runs asynchronously and completes with a bool.
 */
using System.Threading.Tasks;

namespace TLS.Classes.InfoLabels
{
  public interface IEditableInfoLabelElement
  {
    Task<bool> Edit();
  }
}
