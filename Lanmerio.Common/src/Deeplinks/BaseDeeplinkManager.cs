/*
 * Turns a parsed Deeplink into navigation. ResolveDeeplink picks a handler by link type, and some
 * handlers first load data from the category or info-page repositories or check authorization. The
 * actual screen changes are abstract methods that platform subclasses implement. Every handler
 * returns Result<Unit, DomainError>, so a failure from loading or from a subclass navigation ends
 * in the same error snackbar, while success shows nothing. Category parameters reach the subclass
 * as data-broker tokens rather than directly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;
using Unit = System.Reactive.Unit;

namespace Lanmerio.Common.Deeplinks
{
	public abstract class BaseDeeplinkManager : IBaseDeeplinkManager
	{
		private readonly ICategoryRepository _categoryRepository;
		private readonly IUserContext _userContext;
		private readonly IInfoMessageService _infoMessageService;
		private readonly IInfoPagesRepository _infoPagesRepository;
		private readonly IDataBroker _dataBroker;

		public BaseDeeplinkManager(
			ICategoryRepository categoryRepository,
			IUserContext userContext,
			IInfoMessageService infoMessageService,
			IInfoPagesRepository infoPagesRepository,
			IDataBroker dataBroker)
		{
			_categoryRepository = categoryRepository;
			_userContext = userContext;
			_infoMessageService = infoMessageService;
			_infoPagesRepository = infoPagesRepository;
			_dataBroker = dataBroker;
		}
		
		public async Task ResolveDeeplink(Deeplink deeplink)
		{
			// Only the matching arm is awaited. None succeeds without navigating, and any type
			// without an arm yields UnknownError.
			var navigationResult = deeplink.type switch
			{
				DeeplinkType.Authorization => await ResolveAuthorization(),
				DeeplinkType.Cart => await NavigateToCart(),
				DeeplinkType.Cashback => await ResolveCashback(),
				DeeplinkType.Catalog => await NavigateToCatalog(),
				DeeplinkType.Category => await ResolveCategory(deeplink),
				DeeplinkType.Product => await ResolveProduct(deeplink),
				DeeplinkType.InfoExchangeRefund => await ResolveInfoPages(InfoPagePosition.RefundExchange),
				DeeplinkType.InfoPaymentDelivery => await ResolveInfoPages(InfoPagePosition.PaymentDelivery),
				DeeplinkType.InfoFAQ => await NavigateToFAQ(new FAQViewModel.Parameter(FAQType.Default)),
				DeeplinkType.Profile => await NavigateToProfile(),
				DeeplinkType.Selfscan => await ResolvePriceChecker(),
				DeeplinkType.UserSubscriptions => await ResolveUserSubscriptions(),
				DeeplinkType.Streams => await NavigateToStreams(),
				DeeplinkType.GiftCards => await NavigateToGiftCards(),
				DeeplinkType.None => SuccessfulResolve(),
				_ => Result.Failure<Unit, DomainError>(new UnknownError())
			};

			if (navigationResult.IsFailure)
			{
				// The snackbar text is the same for every DomainError, so the user never sees
				// which error occurred.
				_infoMessageService.ShowSnackbar("Произошла неизвестная ошибка", SnackbarImage.Error);
			}
		}

		private async Task<Result<Unit, DomainError>> ResolveCategory(Deeplink deeplink)
		{
			// A failed tree load passes its error through unchanged, and ResolveDeeplink turns it
			// into the snackbar.
			var categoryLoadResult = await _categoryRepository.GetCategoriesTree(deeplink.id, true);
			if (categoryLoadResult.IsFailure)
			{
				return Result.Failure<Unit, DomainError>(categoryLoadResult.Error);
			}
			
			// Searches the loaded tree for a node whose Code equals the link id, descending
			// through each node's Items.
			var category = categoryLoadResult.Value.FirstOrDefaultRecursive(x => x.Code == deeplink.id, x => x.Items);
			if (category == null)
			{
				// With no matching category, the same id is opened as a product, so a link id such
				// as "123" that is not a category code shows product details for "123".
				return await NavigateToProductDetails(new ProductDetailsViewModel.Parameter(deeplink.id));
			}

			var section = category.Items != null
				? new CatalogProductsViewModel.Parameter(category)
				: new CatalogProductsViewModel.Parameter(category);

			// Only the broker token goes to the subclass. The target screen must pop it exactly
			// once, because DataBroker removes the entry on the first Pop and throws on a second.
			return await NavigateToProducts(_dataBroker.Push(section));
		}
		
		private async Task<Result<Unit, DomainError>> ResolveProduct(Deeplink deeplink)
		{
			return await NavigateToProductDetails(new ProductDetailsViewModel.Parameter(deeplink.id));
		}

		private async Task<Result<Unit, DomainError>> ResolveAuthorization()
		{
			// An already authorized user gets a success with no navigation.
			return !_userContext.Authorized
				? await NavigateToAuthorization()
				: SuccessfulResolve();
		}

		private async Task<Result<Unit, DomainError>> ResolveInfoPages(InfoPagePosition infoPagePosition)
		{
			var infoPagesResult = await _infoPagesRepository.InfoPages();
			if (infoPagesResult.IsFailure)
			{
				return Result.Failure<Unit, DomainError>(infoPagesResult.Error);
			}
			
			// The query is lazy and runs once for Any and again for ToList. Every slug with the
			// requested position is passed on, and no match becomes a NoDataError.
			var infoPageSlug = infoPagesResult.Value.Where(x => x.Position == infoPagePosition).Select(x => x.Slug);
			if (!infoPageSlug.Any())
			{
				return Result.Failure<Unit, DomainError>(new NoDataError());
			}
			var source = string.Empty;
			return await NavigateToInfoPages(new InfoPageIntermediateViewModel.Parameter(infoPageSlug.ToList(), source));
		}

		private async Task<Result<Unit, DomainError>> ResolvePriceChecker()
		{
			// Self-scan, subscriptions and cashback share this gate: an unauthorized user is sent
			// to authorization instead, and this method does not open the requested screen
			// afterwards.
			if (!_userContext.Authorized)
			{
				return await ResolveAuthorization();
			}

			return await NavigateToPriceChecker();
		}

		private async Task<Result<Unit, DomainError>> ResolveUserSubscriptions()
		{
			if (!_userContext.Authorized)
			{
				return await ResolveAuthorization();
			}

			return await NavigateToUserSubscriptions();
		}
		
		private async Task<Result<Unit, DomainError>> ResolveCashback()
		{
			if (!_userContext.Authorized)
			{
				return await ResolveAuthorization();
			}

			return await NavigateToCashback();
		}

		private Result<Unit, DomainError> SuccessfulResolve()
		{
			return Result.Success<Unit, DomainError>(Unit.Default);
		}
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToCategory(CategoryViewModel.Parameter parameter);

		/// <summary>
		/// Each navigation hook is implemented per platform, and a failure returned from any of
		/// them triggers the error snackbar.
		/// </summary>
		protected abstract Task<Result<Unit, DomainError>> NavigateToProducts(BrokerToken parameter);

		protected abstract Task<Result<Unit, DomainError>> NavigateToProductDetails(ProductDetailsViewModel.Parameter parameter);
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToAuthorization();

		protected abstract Task<Result<Unit, DomainError>> NavigateToCart();

		protected abstract Task<Result<Unit, DomainError>> NavigateToCashback();
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToCatalog();

		protected abstract Task<Result<Unit, DomainError>> NavigateToProfile();

		protected abstract Task<Result<Unit, DomainError>> NavigateToInfoPages(InfoPageIntermediateViewModel.Parameter parameter);
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToFAQ(FAQViewModel.Parameter parameter);
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToPriceChecker();

		protected abstract Task<Result<Unit, DomainError>> NavigateToUserSubscriptions();
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToStreams();
		
		protected abstract Task<Result<Unit, DomainError>> NavigateToGiftCards();
	}
}
