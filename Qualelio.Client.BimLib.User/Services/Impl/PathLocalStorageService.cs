/*
 * Builds paths in the local storage folder for downloaded files. GetStoragePath recomputes the
 * folder under the user's personal folder and creates it on each call. GetStorageFilePath joins a
 * subfolder and a file name onto it, and checks that the result stays inside storage before any
 * subfolder is created.
 */
using System;
using System.Globalization;
using System.IO;

using Qualelio.Client.BimLib.User.Constants;
using Qualelio.Client.BimLib.User.Constants.Service;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	/// <summary>
	/// Resolves paths under the "Qualelio" folder in the user's documents, creating folders as they
	/// are needed.
	/// </summary>
	internal class PathLocalStorageService : IPathLocalStorageService
	{
		#region IPathLocalStorageService Members

		/// <summary>
		/// The interface declares null as the default for subfolder; this method has none, so that
		/// default applies only to calls made through IPathLocalStorageService. Example: "a.ifc"
		/// with an element id as subfolder gives storage\id\a.ifc, while "..\..\x" resolves above
		/// storage and throws ArgumentException.
		/// </summary>
		public string GetStorageFilePath(string fileName, string subfolder)
		{
			var storagePath = GetStoragePath();
			var folder = string.IsNullOrEmpty(subfolder) ? storagePath : Path.Combine(storagePath, subfolder);
			// The check runs before GetQualelioDocumentsWithSubfolder, so a rejected subfolder or
			// name never causes a directory to be created.
			if (!IsWithin(storagePath, Path.Combine(folder, fileName)))
			{
				throw new ArgumentException("The file path is outside the storage folder.", nameof(fileName));
			}
			return Path.Combine(string.IsNullOrEmpty(subfolder) ? storagePath : GetQualelioDocumentsWithSubfolder(subfolder), fileName);
		}

		#endregion

		private string GetQualelioDocumentsWithSubfolder(string subfolder)
		{
			var qualelioDocuments = Path.Combine(GetStoragePath(), subfolder);
			CreateDirectoryIfNotExists(qualelioDocuments);
			return qualelioDocuments;
		}

		public string GetStoragePath()
		{
			var qualelioDocuments = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Folder.Qualelio);
			CreateDirectoryIfNotExists(qualelioDocuments);
			return qualelioDocuments;
		}

		private static string CreateIncrementedFilePath(string path, string fileName)
		{
			var increment = -1;
			string downloadPath;
			do
			{
				downloadPath = CreateIncrementedPath(path, fileName, increment);
				increment++;
			} while (File.Exists(downloadPath));
			return downloadPath;
		}

		private static string CreateIncrementedPath(string path, string fileName, int increment)
		{
			var withIncrementName = increment > 0
				? string.Format(
					CultureInfo.InvariantCulture,
					Constants.Service.PathLocalStorageService.IncrementedFileNameTemplate,
					Path.GetFileNameWithoutExtension(fileName),
					increment,
					Path.GetExtension(fileName))
				: fileName;
			return Path.Combine(path, withIncrementName);
		}

		/// <summary>
		/// Both paths pass through Path.GetFullPath, so ".." segments are resolved before the
		/// prefix test, and the case-insensitive comparison matches how Windows treats paths.
		/// </summary>
		private static bool IsWithin(string basePath, string path)
		{
			// The separator is added after trimming so "C:\Docs\Qualelio" cannot match
			// "C:\Docs\QualelioX".
			var fullBase = Path.GetFullPath(basePath)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}

		private static void CreateDirectoryIfNotExists(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}
	}
}
