/*
 * Extension methods that turn loyalty-program DTOs into domain models and entities. The covered
 * data is configuration steps, card balances, QR codes, purchases, transaction details with their
 * products, expiring and delayed points, social status and greetings. Most of the work is reducing
 * lists of point entries to decimal sums per point type, sometimes split by sign into added and
 * removed amounts. Missing nested data becomes empty objects, zero or fixed values rather than an
 * error. Only the Loyalty and QR-code mappers accept a null top-level DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Helpers.Enums;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.LoyaltyProgram.Dtos.Balance;
using Lanmerio.Common.LoyaltyProgram.Dtos.Triggers;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Mappers
{
    public static class LoyaltyProgramMappers
    {
        /// <summary>
        /// A null DTO or a null step yields default-constructed StepOne and StepTwo, so the result
        /// never has a null step.
        /// </summary>
        public static Models.Loyalty Map(this LoyaltyDto dto)
        {
            return new Loyalty
            {
                StepOne = dto?.StepOne?.Map() ?? new StepOne(),
                StepTwo = dto?.StepTwo?.Map() ?? new StepTwo()
            };
        }

        public static StepOne Map(this StepOneDto dto)
        {
            return new StepOne
            {
                IsEnabled = dto.IsEnabled,
                LanmerioPayPopupTexts = dto.LanmerioPayPopupTexts,
                LoyaltyPopupTexts = dto.LoyaltyPopupTexts,
                TimesToShowCount = dto.TimesToShowCount
            };
        }

        public static StepTwo Map(this StepTwoDto dto)
        {
            return new StepTwo
            {
                IsEnabled = dto.IsEnabled,
                PositiveBalanceTexts = dto.PositiveBalanceText,
                ZeroBalanceText = dto.ZeroBalanceText,
                APayRefillText = dto.APayRefillText,
                PersonalDataWarningText = dto.PersonalDataWarningText,
                LanmerioPayInfoMessage = dto.LanmerioPayInfoMessage,
                RegistrationSuccessfulText = dto.RegistrationSuccessfulText,
                OnStartTriggerText = dto.OnStartTriggerText
            };
        }

        public static LoyaltyCardEntity Map(this LoyaltyProgramBalanceResponseDto dto)
        {
            // The raw status goes through GetMappedValue, with LoyaltyCardStatus.Blocked passed as
            // its argument.
            var cardStatus = dto.Status.GetMappedValue(LoyaltyCardStatus.Blocked);
            // Each amount sums the balance entries whose PointsType equals an exact,
            // case-sensitive string, and entries of the same type add up. For example, AUCH_PT
            // entries of 10 and 5 give PointsAmount 15. A null Balance or Balances gives 0, and so
            // does an empty list.
            return new LoyaltyCardEntity
            {
                CardNumber = dto.IdentifierNumber,
                PointsAmount = dto.Balance?.Balances?.Where(b => b.PointsType == "AUCH_PT").Select(b => b.Points).Sum() ?? 0M,
                EPointsAmount = dto.Balance?.Balances?.Where(b => b.PointsType == "EXTRA_PT").Select(b => b.Points).Sum() ?? 0M,
                MarksAmount = dto.Balance?.Balances?.Where(b => b.PointsType == "STAMP_PT").Select(b => b.Points).Sum() ?? 0M,
                CardStatus = cardStatus
            };
        }

        public static LoyaltyCardEntity Map(this LoyaltyProgramQrCodeResponseDto? dto)
        {
            // A null DTO gives an all-default entity, so callers need no null check.
            if(dto == null)
            {
                return new LoyaltyCardEntity();
            }

            return new LoyaltyCardEntity
            {
                QrCode = dto.QrCode,
            };
        }

        /// <summary>
        /// A missing DateOperation is replaced by a fixed early date. The delayed-point fields are
        /// always zero or DateTime.MinValue, so purchases mapped here carry no delayed points. A
        /// non-numeric store id becomes null.
        /// </summary>
        public static LoyaltyProgramPurchase Map(this LoyaltyProgramPurchaseDto dto)
        {
            return new LoyaltyProgramPurchase(
                transactionId: dto.TransactionId,
                transactionNumber: dto.TransactionNumber,
                operationType: dto.OperationType,
                operationTime: dto.DateOperation ?? new DateTime(1900, 1, 1),
                total: dto.Total,
                points: dto.PointsBalances?.TotalPoints() ?? 0,
                epoints: dto.PointsBalances?.TotalExpressPoints() ?? 0,
                stamps: dto.PointsBalances?.TotalStamps() ?? 0,
                source: dto.Source,
                storeExternalId: TryParseStoreExternalId(dto.StoreExternalId),
                delayedPoints: 0,
                delayedPointsBookDate: DateTime.MinValue,
                delayedPointsIndex: 0,
                comments: dto.Comments ?? string.Empty);
        }

        /// <summary>
        /// Email is always empty here. Added and removed amounts are split by sign, and zero
        /// entries fall into neither. For example, Points entries of +20, -5 and 0 give addedPoints
        /// 20 and removedPoints -5. Removed amounts stay negative.
        /// </summary>
        public static LoyaltyTransactionDetails Map(this TransactionDetailsDto dto)
        {
            var typeName = dto.TypeName ?? string.Empty;
            var email = string.Empty;
            var createdDate = dto.Date;
            double total = dto.TotalValue ?? 0;
            var addedPoints = AddedPoints(dto.PointsBalances);
            var addedExpressPoints = AddedExpressPoints(dto.PointsBalances);
            var addedStamps = AddedStamps(dto.PointsBalances);
            var removedPoints = RemovedPoints(dto.PointsBalances);
            var removedExpressPoints = RemovedExpressPoints(dto.PointsBalances);
            var removedStamps = RemovedStamps(dto.PointsBalances);
            var delayedPoints = dto.DelayedPoints ?? 0;
            var delayedPointsBookDate = dto.DelayedPointsBookDate;
            // A null Products list becomes an empty list, so the details object always holds a
            // list.
            var products = dto.Products?.Select(productDto => Map(productDto)).ToList() ?? new List<LoyaltyProduct>();

            return new LoyaltyTransactionDetails(typeName, email, createdDate, total, addedPoints, addedExpressPoints, addedStamps, removedPoints, removedExpressPoints, removedStamps, delayedPoints,  delayedPointsBookDate, products);
        }

        /// <summary>
        /// A null ProcessedPoints gives 0 for every point type. Null Quantity, Value and Image also
        /// become 0, while Name and Code pass through unchanged.
        /// </summary>
        private static LoyaltyProduct Map(this ProductDto dto)
        {
            var productPoints = dto.ProcessedPoints?.ProductPoints() ?? 0;
            var productExpressPoints = dto.ProcessedPoints?.ProductExpressPoints() ?? 0;
            var productStamps = dto.ProcessedPoints?.ProductStamps() ?? 0;
            return new LoyaltyProduct(dto.Code, dto.Domain, productPoints, productExpressPoints, productStamps, dto.Quantity ?? 0, dto.Value ?? 0, dto.Image ?? 0, dto.Name);
        }

        /// <summary>
        /// Only strictly positive entries count. A null list short-circuits through ?. to the ?? 0
        /// default.
        /// </summary>
        private static decimal AddedPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Points && x.Points > 0).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal AddedExpressPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.EPoints && x.Points > 0).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal AddedStamps(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Stamps && x.Points > 0).Select(b => b.Points).Sum() ?? 0;
        }

        /// <summary>
        /// Only strictly negative entries count, so the result is zero or negative.
        /// </summary>
        private static decimal RemovedPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Points && x.Points < 0).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal RemovedExpressPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.EPoints && x.Points < 0).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal RemovedStamps(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Stamps && x.Points < 0).Select(b => b.Points).Sum() ?? 0;
        }

        /// <summary>
        /// Both signs count, so the result is a net amount. For example, +20 and -5 give 15, unlike
        /// the Added/Removed pair, which would report 20 and -5.
        /// </summary>
        private static decimal TotalPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Points).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal TotalExpressPoints(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.EPoints).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal TotalStamps(this List<PointsBalanceDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Stamps).Select(b => b.Points).Sum() ?? 0;
        }

        /// <summary>
        /// Per-product net sum over processed points, filtered by ExpirationPointType, just like
        /// the Total* helpers.
        /// </summary>
        private static decimal ProductPoints(this List<ProcessedPointDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Points).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal ProductStamps(this List<ProcessedPointDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.Stamps).Select(b => b.Points).Sum() ?? 0;
        }

        private static decimal ProductExpressPoints(this List<ProcessedPointDto> dto)
        {
            return dto?.Where(x => x.PointType == ExpirationPointType.EPoints).Select(b => b.Points).Sum() ?? 0;
        }

        /// <summary>
        /// int.TryParse returns false for null, empty, non-numeric or out-of-range text. In each of
        /// those cases the store id is null instead of an exception being thrown.
        /// </summary>
        private static int? TryParseStoreExternalId(string storeExternalId)
        {
            if (int.TryParse(storeExternalId, out int result))
            {
                return result;
            }

            return null;
        }

        public static ExpirationPointsEntity Map(this LoyaltyExpirationPointsResponseDto dto)
        {
            return new ExpirationPointsEntity
            {
                Points = dto.Points,
                ExpirationDate = dto.ExpirationDate,
                PointType = dto.PointType
            };
        }

        public static DelayedPointsEntity Map(this LoyaltyDelayedPointsDTO dto)
        {
            // Entries without a BookDate are dropped first, which is what makes BookDate.Value
            // below safe. Each entry's Points is divided by 100 before it is stored.
            var expirationPointsDtos = dto.DelayedPoints.Where(e => e.BookDate.HasValue).Select(e => new DelayedPointsEntryEntity
            {
                Points = e.Points / 100,
                TransactionNumber = e.TransactionNumber,
                BookDate = e.BookDate.Value,
                CustomerId = e.CustomerId,
                PointsType = e.PointsType,
                PointsTypeName = e.PointsTypeName,
                TransactionDate = e.TransactionDate,
                TransactionId = e.TransactionId
            });

            // ToList evaluates the deferred Where/Select once, so the entity holds a concrete list
            // and not a query that reruns on each enumeration.
            return new DelayedPointsEntity(expirationPointsDtos.ToList());
        }

        public static LoyaltyProgramSocialStatusResponse Map(this LoyaltyProgramSocialStatusResponseDto dto)
        {

            // A null Segments gives an empty list. Otherwise the Select is deferred, so segments
            // are built each time the result is enumerated.
            var segments = dto.Segments?.Select(x => new LoyaltyProgramSocialStatusSegment(x.Code, x.Id)) ??
                           new List<LoyaltyProgramSocialStatusSegment>();

            return new LoyaltyProgramSocialStatusResponse(
                segments: segments,
                code: dto.Code,
                value: dto.Value);
        }

        /// <summary>
        /// An iterator that yields one name for each flag set, always in the order old_user then
        /// retired. If neither flag is set the sequence is empty. The flags are read only when the
        /// sequence is enumerated.
        /// </summary>
        public static IEnumerable<string> GetCategoriesDtoNames(this LoyaltyUserCategoriesEntity userCategories)
        {
            if (userCategories.IsOldUser)
            {
                yield return "old_user";
            }

            if (userCategories.IsRetired)
            {
                yield return "retired";
            }
        }

        /// <summary>
        /// Title and Description are passed positionally, so their order must match the entity
        /// constructor.
        /// </summary>
        public static LoyaltyPersonalizedGreetingEntity Map(this LoyaltyProgramGreetingDto greetingDto)
        {
            return new LoyaltyPersonalizedGreetingEntity(
                greetingDto.Title,
                greetingDto.Description);
        }
    }
}
