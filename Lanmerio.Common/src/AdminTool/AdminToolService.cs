/*
 * Fetches the remote app config in two steps. First it gets the device's udid key from the
 * authorizer, then it calls the admin API with that key and the build and OS string. The call runs
 * through the request executor, which supplies the cancellation token. Failures of either step
 * become a DomainError, and a success is mapped to the AppConfig model by PromotionMapper.
 */
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// Loads the app config with the device's udid key.
    /// </summary>
    public class AdminToolService : IAdminToolService
    {
        private readonly IAdminToolApi _api;
        private readonly IAdminToolAuthorizer _authorizer;
        private readonly IDeviceService _deviceService;
        private readonly IRequestExecutor _requestExecutor;

        public AdminToolService(IAdminToolApi api, IAdminToolAuthorizer authorizer, IDeviceService deviceService, IRequestExecutor requestExecutor)
        {
            _api = api;
            _authorizer = authorizer;
            _deviceService = deviceService;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<AppConfig, DomainError>> AppConfig()
        {
            // ConfigureAwait(false) lets the rest run off the captured context, so callers must
            // not assume they are back on the UI thread.
            var udid = await _authorizer.UdidKey().ConfigureAwait(false);
            if (udid.IsFailure)
            {
                // Without a udid key the API is never called; the key's ServiceError is turned
                // into a domain error.
                return Result.Failure<AppConfig, DomainError>(udid.Error.ToBaseDomainError());
            }

            var result = await _requestExecutor
                .Execute(ct => _api.AppConfig(udid.Value, _deviceService.BuildNumberAndOSVersion, ct))
                .ConfigureAwait(false);

            // Map converts both branches: the DTO becomes an AppConfig, and a request error
            // becomes a DomainError.
            return result.Map(dto => PromotionMapper.ToModel(dto), error => error.ToBaseDomainError());
        }
    }
}
