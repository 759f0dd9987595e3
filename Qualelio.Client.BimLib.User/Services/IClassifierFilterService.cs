/*
 * Reads the classifier tree, either as a whole or as the children of one top-level item found by
 * its id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IClassifierFilterService
	{
		Task<TreeNode<ElementAttr>> GetData();
		Task<IList<TreeNode<ElementAttr>>> GetItemChildList(Guid id);
	}
}
