/*
 * Element operations: list, count and search elements, read the element view layout, and build
 * download addresses for files by file id or by element id. The address builders are synchronous
 * and make no request.
 */
using System;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IElementService
	{
		Task<ElementModel[]> GetElementList();
		Task<int> GetElementCount();
		Task<int> GetElementCount(ElementSearchRequest searchRequest);
		Task<ElementViewConfig> GetElementViewConfig();
		Task<ElementModel[]> Search(ElementSearchRequest searchRequest);
		string GetFileAddressByFileId(Guid fileId, string fileName);
		string GetFileAddressByElementId(Guid elementId, string fileName);
	}
}
