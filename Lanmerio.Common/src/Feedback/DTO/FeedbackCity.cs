using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	/// <summary>
	/// A city of the feedback form: its id, name and FIAS guid.
	/// </summary>
	public sealed class FeedbackCity
	{
		public FeedbackCity(int id, string name, string guid)
		{
			Id = id;
			Name = name;
			Guid = guid;
		}

		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }
	}
}
