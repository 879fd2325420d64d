namespace TLS.Classes.Licensing;

/// <summary>
/// The activation server's JSON answer: Result "passed" (any case) carries the compressed, signed
/// licence in Data; any other Result carries the reason in Data.
/// </summary>
public class LicenseResponse
{
    public string? Result { get; set; }

    public string? Data { get; set; }
}
