/*
 * Calls web service methods by name and reads or stores the server address.
 */
using System.Threading.Tasks;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IWebService
	{
		Task<T> GetResponse<T>(string methodName, object body = null);
		string GetMethodAddress(string methodName);
		string GetServerAddress();
		void SetServerAddress(string address);
	}
}
