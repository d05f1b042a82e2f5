/*
 * Product review as the app shows it; ReviewMapper fills the text fields with empty strings
 * instead of null and leaves Date null when it cannot parse.
 */
using System;

namespace Lanmerio.Common.Ecom.Reviews.Model
{
    public class Review
    {
        public long Id { get; set; }

        public string AuthorName { get; set; }

        public string Text { get; set; }

        public string Pros { get; set; }

        public string Cons { get; set; }

        public int Rate { get; set; }

        public DateTime? Date { get; set; }
    }
}
