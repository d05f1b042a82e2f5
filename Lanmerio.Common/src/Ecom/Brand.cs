/*
 * Immutable pairing of a brand id with the category list given at construction, exposed as passed
 * in.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom
{
	public class Brand
	{
		public Brand(int id, List<Category> categories)
		{
			Id = id;
			Categories = categories;
		}

		public int Id { get; }

		public List<Category> Categories { get; }
	}
}
