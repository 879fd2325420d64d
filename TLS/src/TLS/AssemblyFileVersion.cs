/*
 * Holds the assembly file version as a compile-time string constant.
 */
namespace TLS
{
  public static class AssemblyFileVersion
  {
    public const string Version = "2025.7.0.8330";
  }
}
