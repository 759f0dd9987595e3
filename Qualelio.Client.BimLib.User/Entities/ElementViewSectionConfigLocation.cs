/*
 * Where a view section is placed; None is the default value 0.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public enum ElementViewSectionConfigLocation
	{
		None,
		Name,
		Detail,
		TabList
	}
}
