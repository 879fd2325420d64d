/*
 * Streams one HTTP GET response into a file in 8192-byte blocks, raising ProgressChanged after
 * each block and once more at the end. The caller builds it with a handler and cancellation token,
 * may add headers through DefaultRequestHeaders, then awaits StartDownload; Dispose releases the
 * HttpClient.
 */
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TLS.Classes.Helpers;

/// <summary>
/// Downloads one address to a file and reports the progress after every block.
/// </summary>
public class HttpClientWithProgress : IDisposable
{
    private readonly string _downloadUrl;
    private readonly string _destinationFilePath;
    private readonly CancellationToken _cancellationToken;
    private readonly HttpClient _httpClient;

    public event ProgressChangedHandler? ProgressChanged;

    public HttpClientWithProgress(string downloadUrl, string destinationFilePath, HttpClientHandler handler, CancellationToken cancellationToken)
    {
        _downloadUrl = downloadUrl;
        _destinationFilePath = destinationFilePath;
        _cancellationToken = cancellationToken;
        // The timeout is infinite, so a long download is ended only by the cancellation token and
        // not by HttpClient's default timeout.
        _httpClient = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
    }

    public HttpRequestHeaders DefaultRequestHeaders => _httpClient.DefaultRequestHeaders;

    public async Task StartDownload()
    {
        // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
        // instead of buffered in memory. A failing status throws before the file is created.
        using var response = await _httpClient.GetAsync(_downloadUrl, HttpCompletionOption.ResponseHeadersRead, _cancellationToken);
        response.EnsureSuccessStatusCode();
        // This is null when the server sends no length.
        var totalBytes = response.Content.Headers.ContentLength;

        await using var contentStream = await response.Content.ReadAsStreamAsync(_cancellationToken);
        await using var fileStream = new FileStream(_destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true);

        var buffer = new byte[8192];
        long totalBytesRead = 0;
        int bytesRead;
        while ((bytesRead = await contentStream.ReadAsync(buffer, _cancellationToken)) > 0)
        {
            await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), _cancellationToken);
            totalBytesRead += bytesRead;
            ReportProgress(totalBytes, totalBytesRead);
        }
        // This extra report also fires for an empty body, when the loop never ran.
        ReportProgress(totalBytes, totalBytesRead);
    }

    private void ReportProgress(long? totalBytes, long totalBytesRead)
    {
        // Percentage is null when the total is unknown or zero; for example, 4096 of 10000 bytes
        // gives 40.96.
        double? percentage = totalBytes is > 0 ? Math.Round((double)totalBytesRead / totalBytes.Value * 100, 2) : null;
        ProgressChanged?.Invoke(totalBytes, totalBytesRead, percentage);
    }

    public void Dispose()
    {
        _httpClient.Dispose();
        GC.SuppressFinalize(this);
    }
}
