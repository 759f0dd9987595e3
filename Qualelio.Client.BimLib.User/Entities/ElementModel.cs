/*
 * Element as returned by the list and search calls: an id, a thumbnail string, its attributes and
 * its files. ElementAttr also serves as the node value of the classifier tree read by
 * ClassifierFilterService.
 */
using System;
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementModel
	{
		/// <summary>
		/// Both collections are get-only and created here, so they are never null after
		/// construction and callers add to them rather than replace them.
		/// </summary>
		public ElementModel()
		{
			AttrList = new List<ElementAttr>();
			FileList = new List<ElementFileModel>();
		}

		public Guid Id { get; set; }
		public string Thumbnail { get; set; }
		public ICollection<ElementAttr> AttrList { get; }
		public ICollection<ElementFileModel> FileList { get; }
	}

	public class ElementAttr
	{
		public Guid Id { get; set; }
		public Guid ParentId { get; set; }
		public string Name { get; set; }
		public object Value { get; set; }
		public string Code { get; set; }
	}
}
