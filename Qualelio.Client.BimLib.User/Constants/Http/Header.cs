/*
 * HTTP values that RestService sets on POST requests: the JSON content type, the verbose OData
 * accept type and the Authorization header name.
 */
namespace Qualelio.Client.BimLib.User.Constants.Http
{
	internal static class Header
	{
		public const string ContentTypeJson = "application/json";
		public const string AcceptJson = "application/json;odata=verbose";
		public const string Authorization = "Authorization";
	}
}
