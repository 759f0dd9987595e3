/*
 * Format for numbered file names: base name, then the number in parentheses, then the extension,
 * so "plan", 2 and ".ifc" give "plan (2).ifc".
 */
namespace Qualelio.Client.BimLib.User.Constants.Service
{
	internal static class PathLocalStorageService
	{
		public const string IncrementedFileNameTemplate = "{0} ({1}){2}";
	}
}
