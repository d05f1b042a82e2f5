/*
 * Fetches search autohints for the active store and publishes them into three observable
 * collections, each with a matching availability flag. UpdateAutohints cancels the previous call's
 * token and runs the lookup on the thread pool. It trims the result to 5 autofills, 3 popular
 * texts and 2 categories and replaces the collections' contents. A shared pending-request counter
 * decides whether a failed lookup clears the collections. The private AutohintsBySearchQuery
 * passes the query and active store id to SearchProductsService and rewraps its result.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
  public sealed class SearchAutohintsService
  {
    /// <summary>
    /// Number of lookups in flight. It is incremented before and decremented after each awaited
    /// lookup, and a failure clears state only when it has dropped to zero.
    /// </summary>
    private int _pendingRequests;
    private readonly SearchProductsService _searchProductsService;
    private readonly IEcomContext _ecomContext;
    private readonly IAdminContext _adminContext;
    /// <summary>
    /// Token source of the latest UpdateAutohints call. It is swapped atomically so each new call
    /// can cancel and dispose the one before it.
    /// </summary>
    private CancellationTokenSource _updateAutohintsCancellation = new CancellationTokenSource();

    public ObservableRangeCollection<SearchAutofillItemViewModel> Autofills { get; } = new ObservableRangeCollection<SearchAutofillItemViewModel>();

    public ObservableRangeCollection<SearchTextRecomItemViewModel> PopularRecoms { get; } = new ObservableRangeCollection<SearchTextRecomItemViewModel>();

    public ObservableRangeCollection<SearchCategoryRecomItemViewModel> CategoryRecoms { get; } =
      new ObservableRangeCollection<SearchCategoryRecomItemViewModel>();

    public SearchAutohintsService(
      SearchProductsService searchProductsService,
      IEcomContext ecomContext,
      IAdminContext adminContext)
    {
      _searchProductsService = searchProductsService;
      _ecomContext = ecomContext;
      _adminContext = adminContext;
    }

    public bool AutohintsAvailable { get; private set; }

    public bool PopularRecomsAvailable { get; private set; }

    public bool CategoryRecomsAvailable { get; private set; }

    /// <summary>
    /// Clears only the three collections; the three Available flags keep their last values.
    /// </summary>
    public void ResetState()
    {
      Autofills.Clear();
      PopularRecoms.Clear();
      CategoryRecoms.Clear();
    }

    public async Task UpdateAutohints(string searchQuery)
    {
      // A missing config or a false or null flag returns at once and leaves the collections
      // untouched.
      if (_adminContext.AppConfig?.AutohintsEnabled != true)
      {
        return;
      }

      // Makes the method return to its caller before the rest runs as a continuation.
      await Task.Yield();

      var cts = new CancellationTokenSource();
      // Exchange stores the new source and hands back the previous one, which is cancelled and
      // then disposed by the using block.
      using (var previous = Interlocked.Exchange(ref _updateAutohintsCancellation, cts))
      {
        previous.Cancel();
      }

      Interlocked.Increment(ref _pendingRequests);
      // The lookup runs on the thread pool with this call's own token.
      var searchResult = await Task.Run(() => AutohintsBySearchQuery(searchQuery, cts.Token));
      Interlocked.Decrement(ref _pendingRequests);

      if (searchResult.IsSuccess)
      {
        var result = searchResult.Value;

        Autofills.ReplaceRange(result.Autofills.TakeSafe(5).Select(f => new SearchAutofillItemViewModel(f)));
        PopularRecoms.ReplaceRange(result.Populars.TakeSafe(3).Select(f => new SearchTextRecomItemViewModel(f)));

        // A null or empty query clears the category recommendations. Otherwise each category view
        // model receives the whole result and the query.
        if (string.IsNullOrEmpty(searchQuery))
        {
          CategoryRecoms.Clear();
        }
        else
        {
          CategoryRecoms.ReplaceRange(result.Categories
            .TakeSafe(2)
            .Select(f => new SearchCategoryRecomItemViewModel(result, searchQuery, f)));
        }

        // The flags are set from the new counts only on success.
        AutohintsAvailable = Autofills.Count > 0;
        PopularRecomsAvailable = PopularRecoms.Count > 0;
        CategoryRecomsAvailable = CategoryRecoms.Count > 0;
      }

      // With overlapping calls A and B the counter reaches 2. If A then fails while B is still
      // running, the counter is 1 after A's decrement, so the collections are kept.
      if (searchResult.IsFailure && _pendingRequests == 0)
      {
        ResetState();
        return;
      }
    }

    /// <summary>
    /// Copies either Value or Error from the service result into a new Result of the same shape.
    /// </summary>
    private async Task<Result<SearchAutohintsResult, Base.Errors.Domain.DomainError>> AutohintsBySearchQuery(
      string query,
      CancellationToken cancellationToken = default)
    {
      var searchResult = await _searchProductsService.AutohintsBySearchQuery(query, _ecomContext.ActiveStore.Id, cancellationToken);
      if (searchResult.IsFailure)
      {
        return Result.Failure<SearchAutohintsResult, Base.Errors.Domain.DomainError>(searchResult.Error);
      }

      return Result.Success<SearchAutohintsResult, Base.Errors.Domain.DomainError>(searchResult.Value);
    }
  }
}
