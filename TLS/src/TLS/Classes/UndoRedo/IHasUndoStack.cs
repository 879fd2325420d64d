/*
 * Exposes a settable stack of undo actions, the newest on top.
 */
using System.Collections.Generic;

namespace TLS.Classes.UndoRedo
{
  public interface IHasUndoStack
  {
    Stack<UndoStackAction> UndoStack { get; set; }
  }
}
