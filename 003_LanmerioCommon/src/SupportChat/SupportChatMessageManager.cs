using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.SupportChat
{
    /// <summary>
    /// Keeps the number of support chat messages the user has not read yet. The platform chat
    /// reports each new count; listeners hear about changes only.
    /// </summary>
    public class SupportChatMessageManager
    {
        private int _unreadMessageCount;

        public event EventHandler<int> OnUnreadMessagesCountChanged;

        public Task<Result<int, DomainError>> GetUnreadMessageCount()
        {
            return Task.FromResult(Result.Success<int, DomainError>(_unreadMessageCount));
        }

        public void UpdateUnreadMessageCount(int count)
        {
            if (_unreadMessageCount == count)
            {
                return;
            }

            _unreadMessageCount = count;
            OnUnreadMessagesCountChanged?.Invoke(this, count);
        }
    }
}
