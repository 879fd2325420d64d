/*
 * How to use a proxy: automatic, manual, or no proxy.
 */
namespace TLS.Classes
{
  public enum ProxyServerUsage
  {
    AutoProxy,
    ManualProxy,
    NoProxy,
  }
}
