/*
 * Outcome of a license check: passed, failed, or too many activations.
 */
namespace TLS.Classes
{
  public enum LicenseResponseResult
  {
    Passed,
    Failed,
    TooManyActivations,
  }
}
