/*
 * Wraps the Refit API in Result values: each public method sends its request through Execute and
 * then shapes or checks the reply. Execute first gets the udid key from the authorizer and then
 * runs the call through the request executor with that key and a cancellation token. It maps both
 * authorizer and transport errors to domain errors. Page lists are filtered by sign-in state, a
 * single page must not be null, and FAQ and tutorial lists must not be empty, each failing with
 * its own domain error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages.DomainErrors;
using Lanmerio.Common.InfoPages.DTO;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// Loads info pages and FAQ from the admin tool with the device's udid key.
    /// </summary>
    public class InfoPagesRepository : IInfoPagesRepository
    {
        private readonly IInfoPagesApi _api;
        private readonly IAdminToolAuthorizer _authorizer;
        private readonly IDeviceService _deviceService;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IUserContext _userContext;

        public InfoPagesRepository(IInfoPagesApi api, IAdminToolAuthorizer authorizer, IDeviceService deviceService, IRequestExecutor requestExecutor, IUserContext userContext)
        {
            _api = api;
            _authorizer = authorizer;
            _deviceService = deviceService;
            _requestExecutor = requestExecutor;
            _userContext = userContext;
        }

        public async Task<Result<List<InfoResponseDto>, DomainError>> InfoPages()
        {
            // The build number and OS version are sent as the User-Agent header on every call.
            var result = await Execute((udid, ct) => _api.InfoPages(udid, _deviceService.BuildNumberAndOSVersion, ct)).ConfigureAwait(false);

            // Pages for signed-in users only are left out for guests, and the other way round.
            var audience = _userContext.Authorized ? AudienceType.Authorized : AudienceType.Unauthorized;
            // A null list counts as empty. For example, a guest keeps pages marked All or
            // Unauthorized and loses those marked Authorized.
            return result.Map(pages => (pages ?? new List<InfoResponseDto>())
                .Where(page => page.Audience == AudienceType.All || page.Audience == audience)
                .ToList());
        }

        public async Task<Result<InfoResponseDto, DomainError>> InfoPage(string slug)
        {
            var result = await Execute((udid, ct) => _api.InfoPage(slug, udid, _deviceService.BuildNumberAndOSVersion, ct)).ConfigureAwait(false);

            // A successful reply with no body is turned into a NoDataError.
            return result.Ensure(page => page != null, (DomainError)new NoDataError());
        }

        public async Task<Result<List<FAQEntryDto>, DomainError>> FAQ(FAQType faqType)
        {
            var result = await Execute((udid, ct) => _api.FAQ(InfoPagesConverter.FAQTypeToQuery(faqType), udid, _deviceService.BuildNumberAndOSVersion, ct)).ConfigureAwait(false);

            // FAQ sections are flattened into one entry list in server order. Null sections or
            // entry lists count as empty, and an empty result fails with NoFaqDataError.
            return result
                .Map(sections => (sections ?? new List<FAQResponseDto>())
                    .SelectMany(section => section.Entries ?? new List<FAQEntryDto>())
                    .ToList())
                .Ensure(entries => entries.Any(), (DomainError)new NoFaqDataError());
        }

        public async Task<Result<List<TutorialDto>, DomainError>> Tutorials()
        {
            var result = await Execute((udid, ct) => _api.Tutorials(udid, _deviceService.BuildNumberAndOSVersion, ct)).ConfigureAwait(false);

            return result
                .Map(tutorials => tutorials ?? new List<TutorialDto>())
                .Ensure(tutorials => tutorials.Any(), (DomainError)new NoTutorialsDataError());
        }

        private async Task<Result<T, DomainError>> Execute<T>(Func<string, CancellationToken, Task<T>> request)
            where T : class
        {
            // The key is fetched before every request; if it can't be obtained, the request is
            // never sent.
            var udid = await _authorizer.UdidKey().ConfigureAwait(false);
            if (udid.IsFailure)
            {
                return Result.Failure<T, DomainError>(udid.Error.ToBaseDomainError());
            }

            var result = await _requestExecutor
                .Execute(ct => request(udid.Value, ct))
                .ConfigureAwait(false);

            // Executor errors are also converted to domain errors, so callers only ever see
            // DomainError.
            return result.MapError(error => error.ToBaseDomainError());
        }
    }
}
