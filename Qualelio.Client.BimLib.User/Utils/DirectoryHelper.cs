/*
 * Empties a folder recursively: files are deleted first, then each subfolder is cleared and
 * removed, and the folder itself is kept. Clearing before the delete is needed because
 * Directory.Delete without recursion fails on a non-empty folder.
 */
using System.IO;

namespace Qualelio.Client.BimLib.User.Utils
{
	internal static class DirectoryHelper
	{
		public static void ClearDirectory(string path)
		{
			foreach (var file in Directory.GetFiles(path))
			{
				File.Delete(file);
			}
			foreach (var directory in Directory.GetDirectories(path))
			{
				ClearDirectory(directory);
				Directory.Delete(directory);
			}
		}
	}
}
