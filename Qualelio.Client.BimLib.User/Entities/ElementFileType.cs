/*
 * Role of an element file; Unknown is 0, the value a field of this type holds until it is set.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public enum ElementFileType
	{
		Unknown = 0,
		Main = 1,
		Reference = 2,
		Preview = 3,
		Thumbnail = 4,
		AttrList = 5
	}
}
