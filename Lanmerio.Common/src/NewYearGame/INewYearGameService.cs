using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.NewYearGame
{
    public interface INewYearGameService
    {
        /// <summary>
        /// The session token the web game is started with.
        /// </summary>
        Task<Result<string, DomainError>> NewYearGameToken();
    }
}
