/*
 * Registry key path under SOFTWARE and the name of a value stored beneath it.
 */
namespace Qualelio.Client.BimLib.User.Constants.App
{
	public static class Registry
	{
		public const string Base = @"SOFTWARE\Qualelio Software\BimLib\User";
		public const string Location = "location";
	}
}
