/*
 * Turns review and rating DTOs into model objects. Rating and review count are copied unchanged.
 * For reviews, null text fields become empty strings so the view needs no null checks, the rate is
 * copied, and the date string is parsed with the invariant culture into a nullable date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanmerio.Common.Ecom.Reviews.DTO;

namespace Lanmerio.Common.Ecom.Reviews.Model
{
    public static class ReviewMapper
    {
        public static Rate Map(this RateDto dto) => new Rate { Rating = dto.Rating, ReviewsCount = dto.ReviewsCount };

        /// <summary>
        /// A response without items gives an empty list; a date that does not parse stays null.
        /// </summary>
        public static List<Review> Map(ReviewsResponseDto dto)
        {
            // Both a null response and a null item list fall through the null-conditional chain to
            // the new empty list.
            return dto?.Items?.Select(r => new Review
            {
                Id = r.Id,
                AuthorName = r.AuthorName ?? string.Empty,
                Text = r.Text ?? string.Empty,
                Pros = r.Pros ?? string.Empty,
                Cons = r.Cons ?? string.Empty,
                Rate = r.Rate,
                Date = DateTime.TryParse(r.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null
            }).ToList() ?? new List<Review>();
        }
    }
}
