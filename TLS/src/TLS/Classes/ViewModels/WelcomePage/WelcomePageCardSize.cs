/*
 * Size choices for welcome page cards: small or medium.
 */
namespace TLS.Classes.ViewModels.WelcomePage
{
  public enum WelcomePageCardSize
  {
    Small,
    Medium
  }
}
