/*
 * Downloads the body of a URL as a string with a GET request, routed through the given proxy when
 * an address is supplied and through the system proxy otherwise.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TapeLabelStudioLegacySupport.XmlSettings
{
    public static class SettingsHelper
    {
        public static async Task<string> SimpleWebRequest(string url,
            string proxyAddress = null,
            int proxyPort = 0,
            string proxyUsername = null,
            string proxyPassword = null)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = "GET";
            // A non-empty proxy address takes precedence over the system proxy; proxyPort is used
            // as passed, so the default of 0 applies unless the caller gives a port.
            if (!string.IsNullOrEmpty(proxyAddress))
            {
                WebProxy proxy = new(proxyAddress, proxyPort);
                // Credentials are attached only when both username and password are non-empty.
                if (!string.IsNullOrEmpty(proxyUsername) && !string.IsNullOrEmpty(proxyPassword))
                {
                    proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);
                }
                request.Proxy = proxy;
            }
            else
            {
                // The system-configured proxy authenticates with the current user's default
                // credentials.
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                request.Proxy = proxy;
            }

            // A non-success HTTP status surfaces here as a WebException rather than as returned
            // text.
            var response = await request.GetResponseAsync();

            using var dataStream = response.GetResponseStream();

            if (dataStream == null)
            {
                throw new Exception("DataStream is null or empty.");
            }
            using var reader = new StreamReader(dataStream);
            // The whole body is read into memory and decoded by StreamReader's default encoding
            // detection.
            string responseString = await reader.ReadToEndAsync();
            reader.Close();
            dataStream.Close();
            response.Close();
            return responseString;
        }
    }
}
