/*
 * Sets IsHighlighted on each category view model whose type is in the highlight list; it only ever
 * sets the flag and never clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Home;

namespace Lanmerio.Common.Ecom
{
	public class HighlightCategoriesUseCase
	{
		private readonly IEnumerable<CategoryType> _highlightedCategories = new List<CategoryType>();

		public void Execute(IEnumerable<CategoryItemViewModel> categories)
		{
			// ToList materialises the filtered items so that List's ForEach can be used.
			categories.Where(x => _highlightedCategories.Contains(x.CategoryType)).ToList().ForEach(x =>
			{
				x.IsHighlighted = true;
			});
		}
	}
}
