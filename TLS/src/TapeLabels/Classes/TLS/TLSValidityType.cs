namespace TapeLabels.Classes.TLS
{
    /// <summary>
    /// Validty type
    /// </summary>
    public enum TLSValidityType
    {
        /// <summary>
        /// valid value
        /// </summary>
        Valid,
        /// <summary>
        /// try to correct value
        /// </summary>
        NeedsValidation,
        /// <summary>
        /// invalid value
        /// </summary>
        Invalid,
    }
}
