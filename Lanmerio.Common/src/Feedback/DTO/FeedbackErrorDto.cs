/*
 * One error entry from a feedback response: a code and a readable message.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	public sealed class FeedbackErrorDto
	{
		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("message")]
		public string Message { get; set; }
	}
}
