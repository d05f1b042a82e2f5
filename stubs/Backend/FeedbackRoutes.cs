// Stand-in for the admin tool's feedback service (under /v2/api): the form's config, the upload of
// an attached file and the message itself, each only for an issued udid key. A message is refused
// with "non_field_errors" when its topic is unknown, its text is empty or an attachment was never
// uploaded.
using Lanmerio.Common.Feedback.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class FeedbackRoutes
    {
        public static void Map(WebApplication app)
        {
            app.MapGet(AdminRoutes.Base + "/feedback/config", (HttpRequest request, ShopState shop, FeedbackState state) =>
                AdminRoutes.IsIssuedKey(request, shop) ? Routes.Json(state.Config) : Results.Unauthorized());

            app.MapPost(AdminRoutes.Base + "/feedback/attachments", async (HttpRequest request, ShopState shop, FeedbackState state) =>
            {
                if (!AdminRoutes.IsIssuedKey(request, shop))
                    return Results.Unauthorized();
                var file = request.HasFormContentType ? (await request.ReadFormAsync()).Files.GetFile("file") : null;
                if (file == null || file.Length == 0)
                    return Refused("file", "Файл не получен");
                using var content = new MemoryStream();
                await file.CopyToAsync(content);
                var id = state.AddAttachment(file.FileName, content.ToArray());
                return Routes.Json(new FeedbackAttachmentResponseDto(id, file.ContentType, file.FileName));
            });

            app.MapPost(AdminRoutes.Base + "/feedback", async (HttpRequest request, ShopState shop, FeedbackState state) =>
            {
                if (!AdminRoutes.IsIssuedKey(request, shop))
                    return Results.Unauthorized();
                var body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                var message = new Lanmerio.Common.Feedback.FeedbackMessage(
                    body["city"]?.ToObject<FeedbackCity>(), (string)body["email"], (string)body["full_name"], (int?)body["category"] ?? 0,
                    (string)body["text"], (bool?)body["urgent"] ?? false,
                    (body["attachments"] as JArray ?? new JArray()).Select(a => new Lanmerio.Common.Feedback.FeedbackAttachment((int)a["id"])).ToArray());
                // 0 is a message with no topic: the chat and return forms offer none to choose.
                if (message.CategoryId != 0 && state.Config.Categories.All(c => c.Id != message.CategoryId))
                    return Refused("category", "Выберите тему обращения");
                if (string.IsNullOrWhiteSpace(message.Text))
                    return Refused("text", "Опишите, что случилось");
                if (message.Attachments.Any(a => !state.Attachments.ContainsKey(a.Id)))
                    return Refused("attachments", "Вложение не найдено");
                state.Messages.Enqueue(message);
                return Routes.Json(new FeedbackResponseDto());
            });
        }

        private static IResult Refused(string code, string message) =>
            Routes.Json(new { non_field_errors = new[] { new FeedbackErrorDto { Code = code, Message = message } } }, 400);
    }
}
