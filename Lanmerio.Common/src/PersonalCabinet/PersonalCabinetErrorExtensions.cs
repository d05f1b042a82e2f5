/*
 * Translates failed personal-cabinet service calls into domain errors, with one extension method
 * per operation. Each method checks whether the ServiceError carries a parsed response body of
 * that operation's DTO type. If it does, the method switches on the body's numeric Error code and
 * returns the matching DomainError, often copying the server's Message. Codes it does not list,
 * and a missing body, fall back to UnknownError. Any other kind of ServiceError goes to the shared
 * ToBaseDomainError mapping.
 */
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.PersonalCabinet.DTO;
using Lanmerio.Common.PersonalCabinet.Errors;
using Refit;

namespace Lanmerio.Common.PersonalCabinet
{
    public static class PersonalCabinetErrorExtensions
    {
        /// <summary>
        /// Maps failures of the token request. A missing body makes Content?.Error null, which
        /// matches no case label and ends at UnknownError. Inside a matched label Content cannot be
        /// null, so Message is read without a null check. For example, a body with Error 306 yields
        /// TemporarilyBlockedAccountError carrying the server's Message.
        /// </summary>
        public static DomainError ToGetTokenError(this ServiceError serviceError)
        {
            if (serviceError is IUnsuccessfulStatusCodeError<TokenDto> unsuccessfulStatusCodeError)
            {
                switch (unsuccessfulStatusCodeError.Content?.Error)
                {
                    case 302:
                        return new IncorrectLoginOrPasswordError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                    case 303:
                        return new IncorrectPinError();
                    case 304:
                        return new ExpiredPinError();
                    case 305:
                        return new BlockedAccountError();
                    case 306:
                        return new TemporarilyBlockedAccountError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                    // Code 322 builds the same error type as 302, so callers receive identical
                    // results for both codes.
                    case 322:
                        return new IncorrectLoginOrPasswordError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                }
                // Reached for any unlisted code or a null body; unlike most cases above, it
                // carries no Message.
                return new UnknownError();
            }

            // Failures that are not status-code errors with a TokenDto body, such as those of
            // other kinds, are handled by the common mapping.
            return serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Profile-update failures are read from a BasePersonalCabinetResponseDto body; codes 202,
        /// 203 and 300 each keep the server's Message.
        /// </summary>
        public static DomainError ToUpdateProfileError(this ServiceError serviceError)
        {
            if (serviceError is IUnsuccessfulStatusCodeError<BasePersonalCabinetResponseDto> unsuccessfulStatusCodeError)
            {
                switch (unsuccessfulStatusCodeError.Content?.Error)
                {
                    case 202:
                        return new EmailOfAnotherAccountError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                    case 203:
                        return new AccountError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                    case 300:
                        return new UnregisteredUserError()
                        {
                            Message = unsuccessfulStatusCodeError.Content.Message
                        };
                }
                // Unlisted codes and a missing body get a fixed user-facing message instead of
                // text from the server.
                return new UnknownError()
                {
                    Message = "Упс! Что-то пошло не так."
                };
            }

            return serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Any status-code failure whose body parsed as TokenDto becomes UnknownError whatever its
        /// code; every other failure goes to the shared mapping.
        /// </summary>
        public static DomainError ToProfileByDeviceError(this ServiceError serviceError)
        {
            if (serviceError is IUnsuccessfulStatusCodeError<TokenDto>)
            {
                return new UnknownError();
            }
            return serviceError.ToBaseDomainError();
        }

        /// <summary>
        /// Same shape as ToProfileByDeviceError, keyed on a ValidateTokenDto body: no code is
        /// inspected.
        /// </summary>
        public static DomainError ToValidateTokenError(this ServiceError serviceError)
        {
            if (serviceError is IUnsuccessfulStatusCodeError<ValidateTokenDto>)
            {
                return new UnknownError();
            }
            return serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Only code 402 is recognised, as IncorrectLoginOrPasswordError without a Message; a null
        /// body or any other code becomes UnknownError.
        /// </summary>
        public static DomainError ToCheckAccountError(this ServiceError serviceError)
        {
            return serviceError is IUnsuccessfulStatusCodeError<BasePersonalCabinetResponseDto>
                unsuccessfulStatusCodeError
                ? unsuccessfulStatusCodeError.Content?.Error switch
                {
                    402 => new IncorrectLoginOrPasswordError(),
                    _ => new UnknownError()
                }
                : serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Code 201 becomes PhoneOfAnotherAccountError; everything else with this body type becomes
        /// UnknownError.
        /// </summary>
        public static DomainError ToBeginVerifyPhoneError(this ServiceError serviceError)
        {
            return serviceError is IUnsuccessfulStatusCodeError<BasePersonalCabinetResponseDto> unsuccessfulStatusCodeError
                ? unsuccessfulStatusCodeError.Content?.Error switch
                {
                    201 => new PhoneOfAnotherAccountError(),
                    _ => new UnknownError()
                }
                : serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Shares 201 with ToBeginVerifyPhoneError and adds 301, 303 and 304; 303 and 304 map to
        /// the same pin errors that ToGetTokenError uses.
        /// </summary>
        public static DomainError ToVerifyPhoneError(this ServiceError serviceError)
        {
            return serviceError is IUnsuccessfulStatusCodeError<BasePersonalCabinetResponseDto> unsuccessfulStatusCodeError
                ? unsuccessfulStatusCodeError.Content?.Error switch
                {
                    201 => new PhoneOfAnotherAccountError(),
                    301 => new AlreadyVerifiedPhoneError(),
                    303 => new IncorrectPinError(),
                    304 => new ExpiredPinError(),
                    _ => new UnknownError()
                }
                : serviceError.ToBaseDomainError();
        }
        
        public static DomainError ToRecoverPasswordError(this ServiceError serviceError)
        {
            // The pattern tests the UnsuccessfulStatusCodeError class itself rather than the
            // IUnsuccessfulStatusCodeError interface used by the other methods. Both branches read
            // Message through Content?., so a null body gives UnknownError with a null Message.
            return serviceError is UnsuccessfulStatusCodeError<RecoverPasswordResponseDto> unsuccessfulStatusCodeError
                ? unsuccessfulStatusCodeError.Content?.Error switch
                {
                    402 => new NonexistentEmailPasswordRecoveryError
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    },
                    _ => new UnknownError
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    }
                }
                : serviceError.ToBaseDomainError();
        }
        
        /// <summary>
        /// Codes 102, 103 and 302 each keep the server's Message, as does the fallback. A null body
        /// gives UnknownError with a null Message.
        /// </summary>
        public static DomainError ToChangePasswordError(this ServiceError serviceError)
        {
            return serviceError is IUnsuccessfulStatusCodeError<PasswordExistResponseDto> unsuccessfulStatusCodeError
                ? unsuccessfulStatusCodeError.Content?.Error switch
                {
                    102 => new TokenValidationError
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    },
                    103 => new LowLevelToken
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    },
                    302 => new IncorrectLoginOrPasswordError
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    },  
                    _ => new UnknownError
                    {
                        Message = unsuccessfulStatusCodeError.Content?.Message
                    }
                }
                : serviceError.ToBaseDomainError();
        }
    }
}
