/*
 * Low-level HTTP operations: a POST that returns the reply text, and a file download to a local
 * path.
 */
using System.Threading.Tasks;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IRestService
	{
		Task<string> Execute(string request, string postData);
		Task DownloadFileAsync(string address, string localPath);
	}
}
