/*
 * Three-way choice for a list: clear it, keep its items, or cancel.
 */
namespace TLS.Classes
{
  public enum ClearListKeepOrCancel
  {
    ClearList,
    KeepItems,
    Cancel
  }
}
