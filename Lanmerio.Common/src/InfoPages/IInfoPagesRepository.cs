using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.InfoPages.DTO;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.InfoPages
{
    public interface IInfoPagesRepository
    {
        /// <summary>
        /// Every page meant for the current user (by audience).
        /// </summary>
        Task<Result<List<InfoResponseDto>, DomainError>> InfoPages();

        Task<Result<InfoResponseDto, DomainError>> InfoPage(string slug);

        /// <summary>
        /// The questions of all sections, in order; NoFaqDataError when there are none.
        /// </summary>
        Task<Result<List<FAQEntryDto>, DomainError>> FAQ(FAQType faqType);

        /// <summary>
        /// The tutorials, in order; NoTutorialsDataError when there are none.
        /// </summary>
        Task<Result<List<TutorialDto>, DomainError>> Tutorials();
    }
}
