using Lanmerio.Common.Base;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// A catalogue category opened by a deeplink; it shows the category named by its argument.
    /// </summary>
    public class CategoryViewModel : ScreenViewModel<CategoryViewModel.Parameter>
    {
        public class Parameter : BrokeredParameter
        {
            public Parameter(string code, string title)
            {
                Code = code;
                Title = title;
            }

            public string Code { get; }

            public string Title { get; }
        }

        public CategoryViewModel(BrokerToken token) : base(token)
        {
        }

        public string Code => Argument.Code;

        public string Title => Argument.Title;
    }
}
