/*
 * Classifies a failed points transfer into one of the Type values and turns that value into a
 * fixed title and user message. One constructor reads the transfer response's error code and text,
 * the other reads the text of a DomainError. Both only set ErrorType, and Message is recomputed
 * from it on every read.
 */
namespace Lanmerio.Common.Base.Errors.Custom
{
    using Lanmerio.Common.Base.Errors.Domain;
    using Lanmerio.Common.LoyaltyProgram.Dtos;

    public class PointsTransactionError
    {
        /// <summary>
        /// A public mutable field, so it can be reassigned after construction; Message follows
        /// whatever value it holds at the time it is read.
        /// </summary>
        public PointsTransactionError.Type ErrorType;

        public PointsTransactionError(PointsTransferResponseDto dto)
        {
            var type = Type.Default;
            // Only error code 302 with a non-null message is examined. The text is lowered and
            // searched for the not-found phrase, then for "must be less than or equal". Any other
            // response, or no match, stays Default.
            if (dto.Error == 302 && dto.Message != null)
            {
                if (dto.Message.ToLower().Contains("запись не найдена"))
                {
                    type = Type.PhoneNumberNotFound;
                }
                else if (dto.Message.ToLower().Contains("must be less than or equal"))
                {
                    type = Type.InvalidQuantity;
                }
            }

            ErrorType = type;
        }

        public PointsTransactionError(DomainError error)
        {
            ErrorType = GetErrorType(error);
        }

        /// <summary>
        /// Default, and any value outside the named cases, falls through to the generic
        /// try-again-later text.
        /// </summary>
        public string Message => ErrorType switch
        {
            Type.PhoneNumberNotFound => "Получатель с таким номером телефона не найден",
            Type.DailyLimitExceeded => "Превышен ежедневный лимит переводов",
            Type.MonthlyLimitExceeded => "Превышен ежемесячный лимит переводов",
            Type.InvalidQuantity => "Превышена максимальная сумма перевода",
            var _ => "Попробуйте повторить позже",
        };
        
        public string Title => "Невозможно\nосуществить перевод";

        /// <summary>
        /// Checks run in the order shown and the first match wins. For example, a message that
        /// mentions both a daily limit and "quantity" yields DailyLimitExceeded. A null message
        /// returns Default.
        /// </summary>
        private PointsTransactionError.Type GetErrorType(DomainError error)
        {
            if (error.Message != null)
            {
                // This first check needs the literal "500" (case-sensitive) and the try-again
                // phrase together.
                if (error.Message.Contains("500") && error.Message.ToLower().Contains("повторите попытку позже"))
                {
                    return PointsTransactionError.Type.PhoneNumberNotFound;
                }
                else if (error.Message.ToLower().Contains("достигнутый предел в день") ||
                         error.Message.ToLower().Contains("достигнутая сумма переводов баллов в день"))
                {
                    return PointsTransactionError.Type.DailyLimitExceeded;
                }
                else if (error.Message.ToLower().Contains("достигнутый предел в месяц") ||
                         error.Message.ToLower().Contains("достигнутая сумма переводов баллов в месяц"))
                {
                    return PointsTransactionError.Type.MonthlyLimitExceeded;
                }
                else if (error.Message.ToLower().Contains("quantity"))
                {
                    return PointsTransactionError.Type.InvalidQuantity;
                }
            }

            return PointsTransactionError.Type.Default;
        }
        
        public enum Type
        {
            Default,
            PhoneNumberNotFound,
            DailyLimitExceeded,
            MonthlyLimitExceeded,
            InvalidQuantity
        }
    }
}
