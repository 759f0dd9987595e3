/*
 * Gets and sets the server address in the form the user sees it.
 */
namespace Qualelio.Client.BimLib.User.Services
{
	public interface IUserOptionService
	{
		string GetServerAddress();
		void SetServerAddress(string address);
	}
}
