/*
 * Name of the storage folder that PathLocalStorageService creates in the user's documents.
 */
namespace Qualelio.Client.BimLib.User.Constants
{
	internal static class Folder
	{
		public const string Qualelio = "Qualelio";
	}
}
