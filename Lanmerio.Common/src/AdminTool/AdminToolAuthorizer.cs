/*
 * Supplies a device key that is fetched through the request executor using the device's udid and
 * then cached in a field. The cache can be seeded at app start and is dropped when the environment
 * changes, so the next call fetches again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;
using Polly;
using Refit;
using Prefs = Xamarin.Essentials.Preferences;

namespace Lanmerio.Common.AdminTool
{
    public class AdminToolAuthorizer : IAdminToolAuthorizer
    {
        private readonly IAuthApi _api;
        private readonly IDeviceService _deviceService;
        private readonly IRequestExecutor _requestExecutor;
        
        private string _cachedUdidKey;

        public AdminToolAuthorizer(IAuthApi api, IEnvironmentManager environmentManager, IDeviceService deviceService, IRequestExecutor requestExecutor)
        {
            _api = api;
            _deviceService = deviceService;
            _requestExecutor = requestExecutor;
            
            // Clearing on environment change keeps a key fetched for one environment from being
            // reused in another.
            environmentManager.EnvironmentChangedWeak += (_) =>
            {
                _cachedUdidKey = null;
            };
        }
        
        // Инициализация udid ключа на старте приложения
        public void InitializeUdidKeyAtAppStart(string udidKey)
        {
            _cachedUdidKey = udidKey;
        }

        public async Task<Result<string, ServiceError>> UdidKey(CancellationToken cancellationToken = default)
        {
            // A cached key is returned without a request.
            if (_cachedUdidKey != null)
            {
                return Result.Success<string, ServiceError>(_cachedUdidKey);
            }
            
            var dtoResult = await _requestExecutor.Execute(
                ct => _api.Udid(_deviceService.Udid, ct),
                cancellationToken);
            
            // Map runs only on success; the assignment both caches and returns the key, while a
            // failure leaves the cache null so the next call retries.
            return dtoResult.Map(dto => _cachedUdidKey = dto.Key);
        }
    }
}
