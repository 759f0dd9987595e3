/*
 * Holds the relative method paths that WebService joins directly onto the stored server address,
 * which ends in "/", and the format masks for the two download addresses.
 */
namespace Qualelio.Client.BimLib.User.Constants.Service.WebService
{
	/// <summary>
	/// Method paths added to the server address.
	/// </summary>
	internal static class Method
	{
		public const string GetElementList = "element";
		public const string GetElementCount = "element/count";
		public const string GetSearchResultCount = "ElementSearch/count";
		public const string GetElementViewConfig = "elementview";
		public const string Search = "ElementSearch";
		/// <summary>
		/// ElementService fills {0} with the Guid and {1} with the escaped file name, so a name
		/// with "/" stays one segment.
		/// </summary>
		public const string DownloadByFileId = "download/{0}/{1}";
		public const string DownloadByElementId = "download/element/{0}/{1}";
		public const string FilterConfig = "filterview";
		public const string Login = "login";
		public const string GetLoginConfig = "login/getconfig";
		public const string SearchFilter = "ElementAttrSearch";
		public const string GetClassifier = "Classifier";
	}
}
