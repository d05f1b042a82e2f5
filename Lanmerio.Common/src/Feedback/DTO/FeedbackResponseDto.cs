/*
 * Maps only the non_field_errors array of a feedback response into Errors.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	public sealed class FeedbackResponseDto
	{
		[JsonProperty("non_field_errors")]
		public FeedbackErrorDto[] Errors { get; set; }
	}
}
