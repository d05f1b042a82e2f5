/*
 * Loads the app config, returning it or a DomainError; AdminToolService implements it.
 */
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.AdminTool
{
    public interface IAdminToolService
    {
        Task<Result<AppConfig, DomainError>> AppConfig();
    }
}
