/*
 * Holds an attachment response's id, content type and file read from snake_case JSON keys; errors
 * under non_field_errors are set outside the constructor.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback.DTO
{
	public sealed class FeedbackAttachmentResponseDto
	{
		public FeedbackAttachmentResponseDto(int id, string contentType, string file)
		{
			Id = id;
			ContentType = contentType;
			File = file;
		}

		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("content_type")]
		public string ContentType { get; set; }

		[JsonProperty("file")]
		public string File { get; set; }

		[JsonProperty("non_field_errors")]
		public FeedbackErrorDto[] Errors { get; set; }
	}
}
