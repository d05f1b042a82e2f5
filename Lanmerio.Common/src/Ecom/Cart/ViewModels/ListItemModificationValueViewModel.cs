/*
 * Holds one product modification as a label and value pair for display.
 */
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
	public class ListItemModificationValueViewModel
	{
		public ListItemModificationValueViewModel(string name, string value)
		{
            // Name already ends with ": ", so callers pass the bare label.
            Name = name + ": ";
            Value = value;
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}
}
