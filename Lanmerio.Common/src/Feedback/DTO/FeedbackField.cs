using Lanmerio.Common.DynamicFeedback;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Feedback.DTO
{
	/// <summary>
	/// A field the feedback form asks for: its kind (read by member name) and its name, shown as
	/// the field's hint.
	/// </summary>
	public sealed class FeedbackField
	{
		[JsonProperty("type")]
		[JsonConverter(typeof(StringEnumConverter))]
		public FieldType Type { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
	}
}
