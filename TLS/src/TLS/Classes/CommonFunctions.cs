using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TLS.Classes;

public static class CommonFunctions
{
    /// <summary>
    /// Builds a handler that uses the proxy from the settings: a manual proxy (with credentials when both are given),
    /// the system's proxy for AutoProxy, and none for NoProxy.
    /// </summary>
    public static HttpClientHandler CreateHttpClientHandler(ProxyServerSettings proxyServerSettings)
    {
        var handler = new HttpClientHandler();
        switch (proxyServerSettings.ProxyServerUsage)
        {
            case ProxyServerUsage.ManualProxy:
                var proxy = new WebProxy(proxyServerSettings.Host, proxyServerSettings.Port);
                if (!string.IsNullOrEmpty(proxyServerSettings.Username) && !string.IsNullOrEmpty(proxyServerSettings.Password))
                    proxy.Credentials = new NetworkCredential(proxyServerSettings.Username, proxyServerSettings.Password);
                handler.Proxy = proxy;
                handler.UseProxy = true;
                break;
            case ProxyServerUsage.AutoProxy:
                var systemProxy = WebRequest.GetSystemWebProxy();
                systemProxy.Credentials = CredentialCache.DefaultCredentials;
                handler.Proxy = systemProxy;
                handler.UseProxy = true;
                break;
            default:
                handler.UseProxy = false;
                break;
        }
        return handler;
    }

    /// <summary>
    /// GETs the address through the configured proxy and returns the body; a non-success status throws.
    /// </summary>
    public static Task<string> SimpleHttpGet(string url, ProxyServerSettings proxyServerSettings, string? contentType)
    {
        return SimpleHttpGet(url, CreateHttpClientHandler(proxyServerSettings), contentType);
    }

    /// <summary>
    /// GETs the address without proxy settings and returns the body; a non-success status throws.
    /// </summary>
    public static Task<string> SimpleHttpGet(string url, string contentType)
    {
        return SimpleHttpGet(url, new HttpClientHandler(), contentType);
    }

    private static async Task<string> SimpleHttpGet(string url, HttpClientHandler handler, string? contentType)
    {
        using var client = new HttpClient(handler);
        if (!string.IsNullOrEmpty(contentType))
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
        using var response = await client.GetAsync(url);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// POSTs the values form-encoded (null values as empty strings) through the configured proxy and returns the body.
    /// </summary>
    public static async Task<string> HttpPostObject(string url, Dictionary<string, string?> values, ProxyServerSettings proxyServerSettings)
    {
        using var client = new HttpClient(CreateHttpClientHandler(proxyServerSettings));
        using var content = new FormUrlEncodedContent(values.Select(item => new KeyValuePair<string, string>(item.Key, item.Value ?? string.Empty)));
        using var response = await client.PostAsync(url, content);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }
}
