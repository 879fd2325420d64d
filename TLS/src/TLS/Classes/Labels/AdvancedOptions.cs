/*
 * Combinable bit flags, for example StretchBarcode | UseChecksum = 3.
 */
using System;

namespace TLS.Classes.Labels
{
  [Flags]
  public enum AdvancedOptions
  {
    None = 0,
    StretchBarcode = 1,
    UseChecksum = 2,
    AntialiasingLabel = 4,
    AntialiasingBarcode = 8
  }
}
