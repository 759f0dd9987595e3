/*
 * Downloads element files into local storage and empties that storage.
 */
using System.Threading.Tasks;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface ILocalStorageService
	{
		Task<string> DownloadFile(string fileAddress, string fileName, System.Guid elementId);
		void ClearStorage();
	}
}
