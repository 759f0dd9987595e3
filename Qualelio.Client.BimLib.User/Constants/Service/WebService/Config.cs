/*
 * Web service settings: the "/api" suffix that UserOptionService appends to server addresses, and
 * the configuration section and child key that hold the URL.
 */
namespace Qualelio.Client.BimLib.User.Constants.Service.WebService
{
	internal static class Config
	{
		public const string WebServicePostfix = @"/api";
		public const string DataKey = "WebService";
		public const string Url = "url";
	}
}
