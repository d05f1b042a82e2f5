// Stand-in for the admin tool's feedback service: the form's config (topics, cities, fields) from
// seed.json's "feedback" section, and the attachments and messages received, kept in memory.
using System.Collections.Concurrent;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.Feedback.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class FeedbackState
    {
        private int _lastAttachmentId;

        public FeedbackState(ShopState shop)
        {
            var seed = (JObject)shop.Seed["feedback"];
            Config = new FeedbackConfigResponseDto(seed["categories"].ToObject<FeedbackCategory[]>(), seed["cities"].ToObject<FeedbackCity[]>())
            {
                Fields = seed["fields"].ToObject<FeedbackField[]>(),
            };
        }

        public FeedbackConfigResponseDto Config { get; }

        /// <summary>
        /// The files uploaded, by the id given for each: its name and bytes.
        /// </summary>
        public ConcurrentDictionary<int, (string Name, byte[] Content)> Attachments { get; } = new ConcurrentDictionary<int, (string, byte[])>();

        public ConcurrentQueue<FeedbackMessage> Messages { get; } = new ConcurrentQueue<FeedbackMessage>();

        public int AddAttachment(string name, byte[] content)
        {
            var id = Interlocked.Increment(ref _lastAttachmentId);
            Attachments[id] = (name, content);
            return id;
        }
    }
}
