/*
 * Holds license and activation records as two nested classes and converts each to and from a
 * portable text form. Each record is run through XmlSerializer over a MemoryStream, which gives
 * XML bytes that are returned raw or wrapped in Base64. The matching internal FromString methods
 * reverse the Base64 form, so a string from GetLicenseString or GetActivationString is exactly the
 * input they expect. The outer class holds no state of its own, and every conversion builds its
 * own serializer and stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace TLS.Classes
{
    /// <summary>
    /// Process and managed licensing activity
    /// </summary>
    public class LicensingV2
    {
        /// <summary>
        /// License holder and terms
        /// </summary>
        [Serializable()]
        public class LicenseTermsV2
        {

            /// <summary>
            /// ID of this license
            /// </summary>
            public string Id { get; set; }


            /// <summary>
            /// License Creation date
            /// </summary>
            public DateTime DateOfPurchase { get; set; }

            /// <summary>
            /// Who has the license
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// User company name
            /// </summary>
            public string UserCompany { get; set; }

            /// <summary>
            /// User's contact email
            /// </summary>
            public string UserEMail { get; set; }


            /// <summary>
            /// Product Name
            /// </summary>
            public string ProductName { get; set; }

            /// <summary>
            /// License User Count
            /// </summary>
            public int LicenseCount { get; set; }

            /// <summary>
            /// Read-only, so XmlSerializer leaves it out of the serialized text and it is rebuilt
            /// from LicenseCount on each read. int.MaxValue marks an unlimited license: 1 gives "1
            /// User", 0 or 5 give "0 Users" or "5 Users", and int.MaxValue gives "Unlimited Users".
            /// </summary>
            public string LicenseCountText
            {
                get
                {
                    if (LicenseCount != int.MaxValue)
                        return LicenseCount.ToString() + " User" +
                            (LicenseCount == 1 ? "" : "s");
                    else
                        return "Unlimited Users";
                }
            }
            /// <summary>
            /// License Edition Name
            /// </summary>
            public string Edition { get; set; }
            public string Extensions { get; set; }
            /// <summary>
            /// Generate a license string version of this license
            /// </summary>
            /// <returns></returns>
            public string GetLicenseString()
            {
                using (MemoryStream memStream =
                    new MemoryStream())
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(LicenseTermsV2));
                    // XmlSerializer writes the public read/write properties, so Edition and
                    // Extensions travel with the license while LicenseCountText does not.
                    binaryFormatter.Serialize(memStream, this);
                    // ToArray copies only the bytes written so far, and Base64 turns them into
                    // plain text that can be pasted or stored as a string.
                    return Convert.ToBase64String(memStream.ToArray());
                }
            }

            /// <summary>
            /// Produces the same XML as GetLicenseString but hands back bytes taken from the stream
            /// instead of Base64 text.
            /// </summary>
            public byte[] GetLicenseData()
            {
                using (MemoryStream memStream =
                    new MemoryStream())
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(LicenseTermsV2));
                    binaryFormatter.Serialize(memStream, this);
                    return memStream.GetBuffer();
                }
            }

            /// <summary>
            /// Read the License String into a LicenseTermsV2 Object
            /// </summary>
            /// <param name="licenseTerms"></param>
            /// <returns></returns>
            internal static LicenseTermsV2 FromString(string licenseTerms)
            {
                // Convert.FromBase64String throws FormatException if the text is not valid Base64,
                // before any XML is read.
                using (MemoryStream memStream = new
                    MemoryStream(Convert.FromBase64String(licenseTerms)))
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(LicenseTermsV2));
                    // Deserialize throws InvalidOperationException on malformed XML. If it yields
                    // something that is not a LicenseTermsV2, such as null, the method throws
                    // ApplicationException instead of returning null, so callers get either a
                    // record or an exception.
                    if (binaryFormatter.Deserialize(memStream) is LicenseTermsV2 x)
                        return x;
                    else
                        throw new ApplicationException("Invalid Type!");
                }
            }

        }

        /// <summary>
        /// Activation
        /// </summary>
        [Serializable()]
        public class ActivationTermsV2
        {
            /// <summary>
            /// ID of Activated License
            /// </summary>
            public string Id { get; set; }
            public string LicenseId { get; set; }
            public string ActivationURL { get; set; }
            /// <summary>
            /// Uses the same Base64-of-XML scheme as GetLicenseString, applied to Id, LicenseId and
            /// ActivationURL.
            /// </summary>
            public string GetActivationString()
            {
                using (MemoryStream memStream =
                    new MemoryStream())
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(ActivationTermsV2));
                    binaryFormatter.Serialize(memStream, this);
                    return Convert.ToBase64String(memStream.ToArray());
                }
            }
            /// <summary>
            /// Returns the activation's XML as bytes taken from the stream, without Base64
            /// encoding.
            /// </summary>
            public byte[] GetActivationData()
            {
                using (MemoryStream memStream =
                    new MemoryStream())
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(ActivationTermsV2));
                    binaryFormatter.Serialize(memStream, this);
                    return memStream.GetBuffer();
                }
            }

            /// <summary>
            /// Inverse of GetActivationString. Invalid Base64 throws FormatException, malformed XML
            /// throws InvalidOperationException, and a result of the wrong type or null becomes
            /// ApplicationException.
            /// </summary>
            internal static ActivationTermsV2 FromString(string activationTerms)
            {
                using (MemoryStream memStream = new
                    MemoryStream(Convert.FromBase64String(activationTerms)))
                {
                    System.Xml.Serialization.XmlSerializer binaryFormatter =
                        new System.Xml.Serialization.XmlSerializer(typeof(ActivationTermsV2));
                    if (binaryFormatter.Deserialize(memStream) is ActivationTermsV2 x)
                        return x;
                    else
                        throw new ApplicationException("Invalid Type!");
                }
            }



        }


    }
}
