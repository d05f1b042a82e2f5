/*
 * Carries feedback categories, cities and fields from JSON; Fields is not a constructor parameter
 * and is set only through its setter.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	public sealed class FeedbackConfigResponseDto
	{
		public FeedbackConfigResponseDto(FeedbackCategory[] categories, FeedbackCity[] cities)
		{
			Categories = categories;
			Cities = cities;
		}

		[JsonProperty("categories")]
		public FeedbackCategory[] Categories { get; set; }

		[JsonProperty("cities")]
		public FeedbackCity[] Cities { get; set; }

		[JsonProperty("fields")]
		public FeedbackField[] Fields { get; set; }
	}
}
