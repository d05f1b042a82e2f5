/*
 * Holds the udid key for admin-tool requests. InitializeUdidKeyAtAppStart takes it at startup, and
 * UdidKey returns it or a ServiceError.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Service;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.AdminTool
{
    public interface IAdminToolAuthorizer
    {
        void InitializeUdidKeyAtAppStart(string udidKey);

        Task<Result<string, ServiceError>> UdidKey(CancellationToken cancellationToken = default);
    }
}
