/*
 * Sends HTTP requests for the web service layer. Execute builds a POST with JSON headers and an
 * optional body and returns the reply text, and DownloadFileAsync saves a URL to disk. Both add
 * the access token header only when UserDataService reports a login, and they read the token anew
 * for each request.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using Qualelio.Client.BimLib.User.Constants.Http;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	internal class RestService : IRestService
	{
		private readonly IUserDataService _userDataService;

		public RestService(IUserDataService userDataService)
		{
			_userDataService = userDataService;
		}

		#region IRestService Members

		public async Task<string> Execute(string request, string postData)
		{
			return await ExecuteInternal(await CreatePostRequest(request, postData));
		}

		public async Task DownloadFileAsync(string address, string localPath)
		{
			using (var client = new WebClient())
			{
				SetAuthorization(client);
				var fileInfo = new FileInfo(localPath);
				// Directory is null only for a root path; otherwise a missing parent folder is
				// created before the download writes the file.
				if ((fileInfo.Directory != null) && !fileInfo.Directory.Exists)
				{
					fileInfo.Directory.Create();
				}
				await client.DownloadFileTaskAsync(address, localPath);
			}
		}

		#endregion

		private static async Task<string> ExecuteInternal(HttpWebRequest req)
		{
			using (var sr = new StreamReader((await req.GetResponseAsync()).GetResponseStream()))
			{
				// Only the first line of the reply body is read and returned, and WebService
				// parses that line as JSON.
				return sr.ReadLine();
			}
		}

		private async Task<HttpWebRequest> CreatePostRequest(string requestString, string postData)
		{
			var request = (HttpWebRequest)WebRequest.Create(requestString);
			request.Method = "POST";
			request.ContentType = Header.ContentTypeJson;
			request.Accept = Header.AcceptJson;
			request.AutomaticDecompression = DecompressionMethods.GZip;
			// Turning off Expect: 100-continue sends the body at once instead of waiting for an
			// interim reply from the server.
			request.ServicePoint.Expect100Continue = false;
			// Headers must be set before SetRequestBody opens the request stream, because
			// HttpWebRequest rejects header changes after that point.
			SetAuthorization(request);
			await SetRequestBody(request, postData);
			return request;
		}

		private static async Task SetRequestBody(WebRequest request, string postData)
		{
			if (string.IsNullOrEmpty(postData))
			{
				// A null or empty body is sent as an empty POST with Content-Length 0, and no
				// request stream is opened.
				request.ContentLength = 0;
				return;
			}
			var data = Encoding.UTF8.GetBytes(postData);
			// The length is the UTF-8 byte count, not the character count: "é" is one character
			// but two bytes.
			request.ContentLength = data.Length;
			using (var st = request.GetRequestStream())
			{
				await st.WriteAsync(data, 0, data.Length);
			}
		}

		private void SetAuthorization(WebRequest request)
		{
			if (!_userDataService.IsAuthorized)
			{
				return;
			}
			SetAuthorizationHeader(request.Headers);
		}

		private void SetAuthorization(WebClient client)
		{
			if (!_userDataService.IsAuthorized)
			{
				return;
			}
			SetAuthorizationHeader(client.Headers);
		}

		private void SetAuthorizationHeader(WebHeaderCollection headerCollection)
		{
			headerCollection.Add(Header.Authorization, _userDataService.AccessToken);
		}
	}
}
