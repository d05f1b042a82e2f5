/*
 * Converts service-layer errors into the domain errors the app shows. The domain type is chosen
 * from the runtime type of the service error, and its message and exception text are folded into
 * the new error's Message.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.PersonalCabinet.DTO;
using Lanmerio.Common.PersonalCabinet.Errors;

namespace Lanmerio.Common.Base.Errors
{
    public static class BaseServiceToBaseDomainErrorExtensions
    {
        public static DomainError ToBaseDomainError(this ServiceError serviceError)
        {
            switch (serviceError)
            {
                case Service.ConnectionError x:
                    return new Domain.ConnectionError { Message = $"{x.Message}: {x.Exception}" };
                case Service.TimeoutError x:
                    return new Domain.TimeoutError { Message = $"{x.Message}: {x.Exception}" };
                case Service.CancellationError x:
                    return new Domain.CancellationError { Message = $"{x.Message}: {x.Exception}" };
                case ApiContractError x:
                    return new Domain.NoDataError { Message = $"{x.Message}: {x.Exception}" };
                // This case must come before the plain UnsuccessfulStatusCodeError case, because
                // the generic type derives from it and would otherwise be caught there. Body error
                // code 102 becomes a session-expired error.
                case UnsuccessfulStatusCodeError<GenericError> x when x.Content?.Error == 102:
                    return new SessionExpiredError { Message = $"{x.StatusCode}: {x.Message} {x.Exception}" };
                // Covers every other status-code error, whatever its content type, including a
                // GenericError body with a code other than 102.
                case UnsuccessfulStatusCodeError x: 
                    return new Domain.NoDataError { Message = $"{x.StatusCode}: {x.Message} {x.Exception}" };
                case Service.QratorError x:
                    return new UpdateRequiredError($"{x.Message}: {x.Exception}" ?? string.Empty);
                case VpnError x:
                    return new DisableVpnError { Message = $"{x.Message}: {x.Exception}" };
                // Errors wrapped by WrapIntoServiceError come back as the same DomainError object,
                // with no new message.
                case PackagedDomainErrorServiceError x:
                    return x.DomainError;
                // Any other non-null service error becomes UnknownError. A null argument fails
                // this guard and reaches the default branch, which throws
                // InvalidOperationException.
                case var x when x != null:
                    return new UnknownError { Message = $"{x.Message}: {x.Exception}" };
                default:
                    throw new System.InvalidOperationException();
            }
        }
    }
}
