using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace XMLSettings
{
    public static class SettingsHelper
    {
        #region Methods

        /// <summary>
        /// Retrieves the HTML code of a website found at the specified URL.
        /// </summary>
        /// <param name="url">The URL to open.</param>
        /// <param name="proxyAddress">The proxy address.</param>
        /// <param name="proxyPort">The proxy port.</param>
        /// <param name="proxyUsername">The proxy username.</param>
        /// <param name="proxyPassword">The proxy password.</param>
        /// <returns>A <see cref="Task"/> containing the HTML code as a <see cref="string"/> or <c>null</c>.</returns>
        public static async Task<string> SimpleWebRequest(string url, string proxyAddress = null, int proxyPort = 0, string proxyUsername = null, string proxyPassword = null)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = "GET";

            if (!string.IsNullOrEmpty(proxyAddress))
            {
                WebProxy proxy = new WebProxy(proxyAddress, proxyPort);
                // Credentials are attached only when both username and password are non-empty;
                // otherwise the proxy is used without them.
                if (!string.IsNullOrEmpty(proxyUsername) && !string.IsNullOrEmpty(proxyPassword))
                    proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);

                request.Proxy = proxy;
            }
            else
            {
                // With no explicit proxy, the system proxy is used with the current user's default
                // credentials, so a proxy that requires Windows authentication can still be
                // passed.
                IWebProxy webProxy = WebRequest.GetSystemWebProxy();
                webProxy.Credentials = CredentialCache.DefaultCredentials;

                request.Proxy = webProxy;
            }

            WebResponse response = await request.GetResponseAsync();

            Stream dataStream = response.GetResponseStream();
            // A missing response stream raises an exception instead of returning a value.
            if (dataStream == null) throw new Exception("DataStream is null or empty.");

            StreamReader reader = new StreamReader(dataStream);
            string retValue = await reader.ReadToEndAsync();
            // The reader is closed before the stream it wraps, and the response last.
            reader.Close();

            dataStream.Close();
            response.Close();

            return retValue;
        }

        #endregion
    }
}
