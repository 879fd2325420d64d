/*
 * Release stages listed in order from None through PreAlpha, Alpha, Beta and RC to Final.
 */
namespace TLS.Classes
{
  public enum DevelopmentStage
  {
    None,
    PreAlpha,
    Alpha,
    Beta,
    RC,
    Final
  }
}
