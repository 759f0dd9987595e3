/*
 * Generic tree node that holds a value and a list of children, which the constructor creates
 * empty.
 */
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class TreeNode<T>
	{
		public TreeNode()
		{
			ChildList = new List<TreeNode<T>>();
		}

		public T Node { get; set; }
		public IList<TreeNode<T>> ChildList { get; }
	}
}
