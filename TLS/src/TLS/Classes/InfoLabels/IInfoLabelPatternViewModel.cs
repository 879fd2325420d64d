/*
 * Pattern view model with a pattern string, its element collection, undo and redo stacks, and
 * metadata.
 */
using TLS.Classes.Helpers;
using TLS.Classes.Meta;
using TLS.Classes.UndoRedo;

namespace TLS.Classes.InfoLabels
{
  public interface IInfoLabelPatternViewModel : IHasUndoStack, IHasRedoStack, IHasMetaData
  {
    string Pattern { get; set; }
    ItemsChangeObservableCollection<IInfoLabelElement> Items { get; }
  }
}
