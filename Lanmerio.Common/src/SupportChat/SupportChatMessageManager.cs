using System;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.SupportChat
{
    /// <summary>
    /// Unread support chat messages. No chat service exists in the app, so the count is always
    /// zero and never changes.
    /// </summary>
    public class SupportChatMessageManager
    {
        public event EventHandler<int> OnUnreadMessagesCountChanged;

        public Task<Result<int, DomainError>> GetUnreadMessageCount()
        {
            return Task.FromResult(Result.Success<int, DomainError>(0));
        }
    }
}
