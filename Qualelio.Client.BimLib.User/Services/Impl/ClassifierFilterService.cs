/*
 * Fetches the classifier tree from the web service. Nothing is cached, so every call makes a fresh
 * request, and GetItemChildList downloads the whole tree again just to pick out one branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Qualelio.Client.BimLib.User.Constants.Service.WebService;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	public class ClassifierFilterService : IClassifierFilterService
	{
		private readonly IWebService _webService;

		public ClassifierFilterService(IWebService webService)
		{
			_webService = webService;
		}

		#region IClassifierFilterService Members

		public async Task<TreeNode<ElementAttr>> GetData()
		{
			return await GetClassifierData();
		}

		public async Task<IList<TreeNode<ElementAttr>>> GetItemChildList(Guid id)
		{
			var classifier = await GetClassifierData();
			// Only the root's direct children are searched, so an id deeper in the tree yields
			// null; if ids repeat, the first match wins.
			var currentItem = classifier?.ChildList.FirstOrDefault(i => i.Node.Id == id);
			return currentItem == null ? null : currentItem.ChildList;
		}

		#endregion

		/// <summary>
		/// If the status is not Success this returns null, and GetItemChildList then gives null.
		/// </summary>
		private async Task<TreeNode<ElementAttr>> GetClassifierData()
		{
			return await _webService.GetResponse<TreeNode<ElementAttr>>(Method.GetClassifier);
		}
	}
}
