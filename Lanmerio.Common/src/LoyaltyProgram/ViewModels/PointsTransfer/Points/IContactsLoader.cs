/*
 * Declares contact loading as a task, plus a flag and a read-only list through which the result is
 * read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public interface IContactsLoader
    {
        bool HasLoadedContacts { get; }

        IReadOnlyList<ContactViewModel> LoadedContacts { get; }

        Task LoadContacts();
    }
}
