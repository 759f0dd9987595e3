/*
 * Config directory name that WebService places in the thread data cache around each server address
 * read or write.
 */
namespace Qualelio.Client.BimLib.User.CfgConstants
{
	public static class LocalConfig
	{
		public const string ConfigDirectoryName = @"/../User";
	}
}
