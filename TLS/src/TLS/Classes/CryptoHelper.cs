using System.Security.Cryptography;
using System.Text;

namespace TLS.Classes;

/// <summary>
/// DSA signatures over the UTF-8 bytes of a string. Keys are &lt;DSAKeyValue&gt; XML, also accepted base64-wrapped
/// as Statics.Pk holds it; signatures are base64.
/// </summary>
public static class CryptoHelper
{
    public static string SignString(string data, string privateKeyXml)
    {
        using var dsa = CreateKey(privateKeyXml);
        return Convert.ToBase64String(dsa.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA1));
    }

    /// <summary>
    /// True only when data and signature are present and the signature verifies against the public key.
    /// </summary>
    public static bool VerfifyString(string? data, string publicKeyXml, string? signature)
    {
        if (data is null || string.IsNullOrEmpty(signature)) return false;
        try
        {
            using var dsa = CreateKey(publicKeyXml);
            return dsa.VerifyData(Encoding.UTF8.GetBytes(data), Convert.FromBase64String(signature), HashAlgorithmName.SHA1);
        }
        catch (Exception ex) when (ex is CryptographicException or FormatException)
        {
            return false;
        }
    }

    private static DSA CreateKey(string keyXml)
    {
        var xml = keyXml.TrimStart().StartsWith('<') ? keyXml : Encoding.UTF8.GetString(Convert.FromBase64String(keyXml));
        var dsa = DSA.Create();
        dsa.FromXmlString(xml);
        return dsa;
    }
}
