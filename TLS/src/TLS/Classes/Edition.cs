/*
 * The product editions: Trial, Home, Standard, Professional and Enterprise.
 */
namespace TLS.Classes
{
  public enum Edition
  {
    Trial,
    Home,
    Standard,
    Professional,
    Enterprise
  }
}
