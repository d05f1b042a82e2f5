/*
 * A node of the catalog tree; Items holds the child nodes and starts empty, not null.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom
{
	public class Category
	{
		public long Id { get; set; }

		public string Code { get; set; }

		public string Name { get; set; }

		public CategoryType Type { get; set; }

		public List<Category> Items { get; set; } = new List<Category>();
	}
}
