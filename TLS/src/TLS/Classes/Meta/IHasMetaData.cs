/*
 * Exposes a settable ItemsChangeObservableCollection of MetaData entries.
 */
using TLS.Classes.Helpers;

namespace TLS.Classes.Meta
{
  public interface IHasMetaData
  {
    ItemsChangeObservableCollection<MetaData> MetaData { get; set; }
  }
}
