/*
 * Base data object with its own undo and redo stacks of UndoStackAction; both are JsonIgnore, so
 * history is never written with the data.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using TLS.Classes.UndoRedo;

namespace TLS.Classes.Json
{

    public class TlsDataObject : BasicDataObject, IHasUndoStack, IHasRedoStack
    {
        [JsonIgnore]
        public Stack<UndoStackAction> UndoStack { get; set; } = new Stack<UndoStackAction>();

        [JsonIgnore]
        public Stack<UndoStackAction> RedoStack { get; set; } = new Stack<UndoStackAction>();
    }
}
