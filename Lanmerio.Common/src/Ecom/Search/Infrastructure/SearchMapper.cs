/*
 * Converts search DTOs into domain models through extension methods. A full search result maps its
 * items, filters and a copied selected-filters dictionary, while sort and count are copied as they
 * are. An autohints DTO is flattened into a SearchAutohintsResult.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Search.DTO;
using Lanmerio.Common.Ecom.Search.Models;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
  public static class SearchMapper
  {
    public static SearchResult Map(this SearchResultDTO dto)
    {
      return new SearchResult
      {
        Items = MapItems(dto),
        Filters = MapFilters(dto),
        SelectedFilters = dto.SelectedFilters?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
        Sort = dto.Sort,
        Count = dto.Count
      };
    }

    /// <summary>
    /// Returns null when the DTO has no items. The keys are unique because the count grows by one
    /// with each add, so three items give "blank", "blank1" and "blank2".
    /// </summary>
    private static Dictionary<string, CategoryWithProduct> MapItems(SearchResultDTO dto)
    {
      var items = new Dictionary<string, CategoryWithProduct>();
      if (dto.Items == null)
      {
        return null;
      }

      foreach (var itemDto in dto.Items)
      {
        // The first entry keeps the "blank" key; later entries get the key with their position appended.
        items.Add(items.Count == 0 ? "blank" : "blank" + items.Count, itemDto.Map());
      }

      return items;
    }

    /// <summary>
    /// Returns null rather than an empty list when filters are absent or empty.
    /// </summary>
    private static List<SearchFilter> MapFilters(SearchResultDTO dto)
    {
      if (dto.Filters == null || dto.Filters.Count < 1)
      {
        return null;
      }

      return dto.Filters.Select(Map).ToList();
    }

    /// <summary>
    /// A filter whose Items is null keeps null instead of an empty list.
    /// </summary>
    private static SearchFilter Map(this SearchResultFilterDTO dto)
    {
      return new SearchFilter(
        dto.Name,
        dto.Code,
        dto.Type,
        dto.Sort,
        dto.Min,
        dto.Max,
        dto.Disabled,
        dto.Items?.Select(item => new SearchFilterMultiItem(item.Name, item.Code, item.Disabled, item.Counter)).ToList());
    }

    /// <summary>
    /// Reads dto.Data and its Populars, Autofills and Categories lists without null checks, so each
    /// must be set. Every list is mapped in full, and trimming happens in the caller.
    /// </summary>
    public static SearchAutohintsResult Map(this SearchAutohintsResultDTO dto)
    {
      return new SearchAutohintsResult(
        dto.Data.Query,
        dto.Data.Correction,
        dto.Data.Populars
          .Select(d => new SearchAutohintPopular(d.Text, d.Amount))
          .ToList(),
        dto.Data.Autofills
          .Select(d => new SearchAutohintAutofill(d.Text, d.FullText))
          .ToList(),
        dto.Data.Categories
          .Select(d => new SearchAutohintCategory(d.Id, d.Code, d.Name))
          .ToList());
    }
  }
}
