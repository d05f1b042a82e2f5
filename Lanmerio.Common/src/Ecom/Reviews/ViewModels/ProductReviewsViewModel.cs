/*
 * Shows the reviews of one product, identified by the product code and GimaId from its parameter.
 * Start loads the reviews once, and LoadReviews can be called again to retry. The state goes to
 * InProgress during the request, then to Error on failure, Empty when the list has no reviews, or
 * Default when it has some. A failed load leaves the earlier reviews in place and only changes the
 * state.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Reviews.Model;

namespace Lanmerio.Common.Ecom.Reviews.ViewModels
{
    /// <summary>
    /// The reviews of one product, loaded when the screen starts.
    /// </summary>
    public class ProductReviewsViewModel : ScreenViewModel<ProductReviewsViewModel.Parameter>
    {
        private readonly IProductsRepository _productsRepository;
        private IReadOnlyList<Review> _reviews = new List<Review>();
        private VisualState _state = VisualState.Default;

        public ProductReviewsViewModel(BrokerToken brokerToken, IProductsRepository productsRepository) : base(brokerToken)
        {
            _productsRepository = productsRepository;
        }

        public string Title => "Отзывы";

        public string EmptyText => "Отзывов пока нет";

        public IReadOnlyList<Review> Reviews
        {
            get => _reviews;
            private set => SetProperty(ref _reviews, value);
        }

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public override async Task Start()
        {
            // The reviews are requested only after the base start has finished.
            await base.Start();
            await LoadReviews();
        }

        public async Task LoadReviews()
        {
            State = VisualState.InProgress;
            var result = await _productsRepository.GetProductReviewsAsync(Argument.ProductCode, Argument.GimaId);
            // Reviews keeps its previous value on failure; only the state tells the view the load
            // failed.
            if (result.IsFailure)
            {
                State = VisualState.Error;
                return;
            }

            Reviews = result.Value;
            // Zero reviews shows the empty text instead of an empty list.
            State = result.Value.Count == 0 ? VisualState.Empty : VisualState.Default;
        }

        public sealed class Parameter : BrokeredParameter
        {
            public Parameter(string productCode, string gimaId)
            {
                ProductCode = productCode;
                GimaId = gimaId;
            }

            public string ProductCode { get; }

            public string GimaId { get; }
        }
    }
}
