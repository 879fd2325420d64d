using System;

namespace TapeLabels.Classes.TLS
{
    /// <summary>
    /// Barcode advanced options
    /// </summary>
    [Flags]
    public enum TLSAdvancedOptions
    {
        /// <summary>
        /// no advanced options
        /// </summary>
        None = 0,

        /// <summary>
        /// stretch barcode to fit size
        /// </summary>
        StretchBarcode = 1,

        /// <summary>
        /// use barcode checksum
        /// </summary>
        UseChecksum = 2,

        /// <summary>
        /// use 32bpp label
        /// </summary>
        AntialiasingLabel = 4,

        /// <summary>
        /// use 32bpp barcode
        /// </summary>
        AntialiasingBarcode = 8,
    }
}
