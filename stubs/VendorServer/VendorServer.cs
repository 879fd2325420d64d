// Stand-in for the maker's web server, which can't be had here: it answers the WinForms program's
// update check, serves the update file at the download address and stores the error reports it
// receives. It listens on this machine only.
// Usage: VendorServer.exe <port> <newest version> <download address> <reports folder> [<update file>]
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web;

namespace VendorServer
{
	public class VendorServer : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly string _newestVersion, _downloadUrl, _reportsFolder, _updateFile;

		public VendorServer(int port, string newestVersion, string downloadUrl, string reportsFolder, string updateFile = null)
		{
			_newestVersion = newestVersion;
			_downloadUrl = downloadUrl;
			_reportsFolder = reportsFolder;
			_updateFile = updateFile;
			Directory.CreateDirectory(reportsFolder);
			_listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			_listener.Start();
			_listener.BeginGetContext(OnRequest, null);
		}

		public static void Main(string[] args)
		{
			using (new VendorServer(int.Parse(args[0]), args[1], args[2], args[3], args.Length > 4 ? args[4] : null))
			{
				Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/ (update/, errorreport/); Enter stops.");
				Console.ReadLine();
			}
		}

		private void OnRequest(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.EndGetContext(result);
				_listener.BeginGetContext(OnRequest, null);
			}
			catch (Exception) when (!_listener.IsListening)
			{
				return;
			}
			using (var response = context.Response)
			{
				string path = context.Request.Url.AbsolutePath.Trim('/');
				string answer = null;
				byte[] file = null;
				if (path == "update")
					answer = UpdateDocument(context.Request.QueryString["product"], context.Request.QueryString["version"]);
				else if (path == "errorreport" && context.Request.HttpMethod == "POST")
					answer = StoreReport(new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd());
				else if (_updateFile != null && context.Request.Url.AbsolutePath == new Uri(_downloadUrl).AbsolutePath)
					file = File.ReadAllBytes(_updateFile);
				else
				{
					response.StatusCode = 404;
					answer = "Not found";
				}
				var bytes = file ?? Encoding.UTF8.GetBytes(answer);
				response.ContentType = file != null ? "application/octet-stream" : path == "update" ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
				response.OutputStream.Write(bytes, 0, bytes.Length);
			}
		}

		/// <summary>
		/// The update document: a client older than the newest version is told about it, any other client gets its own version back.
		/// </summary>
		private string UpdateDocument(string product, string clientVersion)
		{
			bool older = Version.TryParse(clientVersion?.Split('+', '-')[0], out var client)
			             && Version.TryParse(_newestVersion, out var newest) && client < newest;
			string available = older ? _newestVersion : clientVersion;
			string text = older ? $"<![CDATA[<p>Version {_newestVersion} is available.</p>]]>" : "";
			return $"<?xml version=\"1.0\"?><Settings><{product} versionavailable=\"{SecurityElement.Escape(available)}\" downloadurl=\"{SecurityElement.Escape(_downloadUrl)}\">{text}</{product}></Settings>";
		}

		private string StoreReport(string body)
		{
			var file = Path.Combine(_reportsFolder, $"report-{DateTime.Now:yyyyMMdd-HHmmss-fff}.txt");
			File.WriteAllText(file, HttpUtility.UrlDecode(body));
			return "OK";
		}

		public void Dispose() => _listener.Close();
	}
}
