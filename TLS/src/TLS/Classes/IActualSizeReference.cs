/*
 * Exposes an actual width and height that can only be read.
 */
namespace TLS.Classes
{
  public interface IActualSizeReference
  {
    double ActualWidth { get; }
    double ActualHeight { get; }
  }
}
