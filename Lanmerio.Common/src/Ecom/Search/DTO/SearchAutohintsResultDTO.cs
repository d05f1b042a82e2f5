/*
 * JSON shapes of the search hints response. The data object carries the query text, a correction
 * string, popular entries with an amount each, autofill entries with a short and a full text, and
 * categories with an id, code and name. Every list is nullable, because a missing key leaves it
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Search.DTO
{
    public class SearchAutohintsResultDTO
    {
        [JsonProperty("data")] public SearchAutohintsDataDTO Data { get; set; }
    }

    public class SearchAutohintsDataDTO
    {
        [JsonProperty("query")] public string Query { get; set; }
        [JsonProperty("correction")] public string Correction { get; set; }
        [JsonProperty("populars")] public List<SearchAutohintPopularDTO> Populars { get; set; }
        [JsonProperty("autofills")] public List<SearchAutohintAutofillDTO> Autofills { get; set; }
        [JsonProperty("categories")] public List<SearchAutohintCategoryDTO> Categories { get; set; }
    }

    public class SearchAutohintPopularDTO
    {
        [JsonProperty("text")] public string Text { get; set; }
        [JsonProperty("amount")] public int Amount { get; set; }
    }

    public class SearchAutohintAutofillDTO
    {
        [JsonProperty("text")] public string Text { get; set; }
        [JsonProperty("full_text")] public string FullText { get; set; }
    }

    public class SearchAutohintCategoryDTO
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }
}
