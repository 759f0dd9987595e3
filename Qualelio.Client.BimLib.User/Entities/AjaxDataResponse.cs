/*
 * Envelope that every web service reply is parsed into; WebService.GetResponse hands back Data
 * only when Status is Success, and this constructor starts Status at Success.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public class AjaxDataResponse<T>
	{
		public AjaxDataResponse()
		{
			Status = AjaxStatus.Success;
		}

		public AjaxStatus Status { get; set; }
		public T Data { get; set; }
	}
}
