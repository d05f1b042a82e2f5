/*
 * A feedback category read from or written to JSON as an id and a name, both settable after
 * construction.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	public sealed class FeedbackCategory
	{
		public FeedbackCategory(int id, string name)
		{
			Id = id;
			Name = name;
		}

		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
	}
}
