/*
 * Relative tools folder path, kept as a single string constant.
 */
namespace Qualelio.Client.BimLib.User.Constants.App.Path
{
	public static class Bin
	{
		public const string Telerik = @"Tools\Telerik";
	}
}
