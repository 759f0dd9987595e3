/*
 * Kind of content a view section shows; None is the default value 0.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public enum ElementViewSectionConfigType
	{
		None,
		Text,
		FileList
	}
}
