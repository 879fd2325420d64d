/*
 * Direction of one turn of the mouse wheel, up or down.
 */
namespace TLS.Classes.Helpers
{
  public enum MouseWheelDirection
  {
    Up,
    Down
  }
}
