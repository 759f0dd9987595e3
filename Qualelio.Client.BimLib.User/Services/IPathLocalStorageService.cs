/*
 * Resolves the local storage folder and file paths under it.
 */
namespace Qualelio.Client.BimLib.User.Services
{
	public interface IPathLocalStorageService
	{
		string GetStorageFilePath(string fileName, string subfolder = null);
		string GetStoragePath();
	}
}
