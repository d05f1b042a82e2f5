namespace Lanmerio.Common.Ecom.Reviews.Model
{
    /// <summary>
    /// A product's average rating and the number of reviews behind it.
    /// </summary>
    public class Rate
    {
        public double Rating { get; set; }

        public int ReviewsCount { get; set; }
    }
}
