using System;
using System.IO;
using System.Threading.Tasks;

using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Utils;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	/// <summary>
	/// Downloads component files into the storage folder and empties it.
	/// </summary>
	internal class LocalStorageService : ILocalStorageService
	{
		private readonly IPathLocalStorageService _pathLocalStorageService;
		private readonly IRestService _restService;

		public LocalStorageService(
			IPathLocalStorageService pathLocalStorageService,
			IRestService restService)
		{
			_pathLocalStorageService = pathLocalStorageService;
			_restService = restService;
		}

		#region ILocalStorageService Members

		public async Task<string> DownloadFile(string fileAddress, string fileName, System.Guid elementId)
		{
			// A rooted name is used as given. Otherwise it goes under a subfolder named after the
			// element id.
			var filePath = Path.IsPathRooted(fileName)
				? fileName
				: _pathLocalStorageService.GetStorageFilePath(fileName, elementId.ToString());
			// A rooted name is the caller's own choice (a save dialog); a name built under storage
			// is checked, so a ".." that leaves storage is rejected here.
			if (!Path.IsPathRooted(fileName) && !IsInStorage(filePath))
			{
				throw new ArgumentException("The file path is outside the storage folder.", nameof(fileName));
			}
			if (File.Exists(filePath))
			{
				// A file held open elsewhere cannot be replaced, so the existing copy is returned
				// without downloading.
				if (FilesystemHelper.IsFileLocked(filePath))
				{
					return filePath;
				}
				// The old copy is removed first so a failed download cannot pass as current.
				File.Delete(filePath);
			}
			await _restService.DownloadFileAsync(fileAddress, filePath);
			return filePath;
		}

		public void ClearStorage()
		{
			DirectoryHelper.ClearDirectory(_pathLocalStorageService.GetStoragePath());
		}

		#endregion

		/// <summary>
		/// The trailing separator stops a sibling folder such as "Qualelio2" from matching
		/// "Qualelio". The match ignores case, as Windows paths do.
		/// </summary>
		private bool IsInStorage(string path)
		{
			var basePath = Path.GetFullPath(_pathLocalStorageService.GetStoragePath())
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}
	}
}
