/*
 * Reply status; None is 0, the enum's default, and WebService treats anything but Success as a
 * failed call.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public enum AjaxStatus
	{
		None,
		Success
	}
}
