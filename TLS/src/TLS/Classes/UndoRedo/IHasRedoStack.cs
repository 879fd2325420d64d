/*
 * Exposes a settable stack of redo actions, the newest on top.
 */
using System.Collections.Generic;

namespace TLS.Classes.UndoRedo
{
  public interface IHasRedoStack
  {
    Stack<UndoStackAction> RedoStack { get; set; }
  }
}
