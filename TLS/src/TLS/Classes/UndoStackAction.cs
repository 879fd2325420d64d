using System;

namespace TLS.Classes
{
  /// <summary>
  /// One entry of an undo or redo stack: running Action reverts (or replays) a change,
  /// Description tells the user what it does.
  /// </summary>
  public class UndoStackAction
  {
    public string? Description { get; set; }

    public Action Action { get; set; } = () => { };
  }
}
