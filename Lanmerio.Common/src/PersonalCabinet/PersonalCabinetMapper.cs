/*
 * Converts personal-cabinet API transfer objects to domain models and back. Incoming profiles are
 * read through Profile?., so a missing profile yields a model of nulls and fixed defaults rather
 * than an exception. The birthday string is parsed with a fixed day.month.year pattern. Outgoing
 * profiles are built from the model with the reverse conversions. Small helpers at the end handle
 * the API's encodings of gender, string flags and integer flags, and the readers and writers share
 * them so values keep one encoding both ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.DTO;

namespace Lanmerio.Common.PersonalCabinet
{
    internal static class PersonalCabinetMapper
    {
        /// <summary>
        /// Casts Result straight to PhoneStatus; an explicit enum cast does no range check, so a
        /// value naming no PhoneStatus member passes through as an undefined enum value.
        /// </summary>
        public static PhoneStatus ToPhoneStatus(this CheckPhoneDto dto)
        {
            return (PhoneStatus) dto.Result;
        }
        
        /// <summary>
        /// With a null Profile every ?. chain short-circuits: strings stay null, Gender becomes
        /// Unknown through ??, Subscribes becomes an empty list, MagentoAccountId becomes 0, flags
        /// become false and LoyaltyId becomes an empty string. With a Profile present but Sex null,
        /// ToGender still runs and returns Unknown.
        /// </summary>
        public static ProfileModel ToProfileModel(this ProfileResponseDto responseDto)
        {
            // Birthday must be exactly dd.MM.yyyy: "05.03.1990" gives 5 March 1990, while a
            // differently shaped string such as "1990-03-05" makes ParseExact throw
            // FormatException instead of giving null. PrivacyPolicyFlag is read as a "1"/other
            // string and LoyaltyFlag as a 1/other integer.
            return new ProfileModel
            {
                FirstName = responseDto.Profile?.GivenName,
                LastName = responseDto.Profile?.Sn,
                Patronymic = responseDto.Profile?.Patronymic,
                Email = responseDto.Profile?.Mail,
                Phone = responseDto.Profile?.TelNumForReg,
                Gender = responseDto.Profile?.Sex.ToGender() ?? Gender.Unknown,
                Birthday = responseDto.Profile?.Birthday != null ? DateTime.ParseExact(responseDto.Profile?.Birthday, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture) : (DateTime?) null, 
                Region = responseDto.Profile?.Region,
                City = responseDto.Profile?.City,
                SourceRegistration = responseDto.Profile?.SourceRegistration,
                Subscribes = responseDto.Profile?.Subscribes?.Select(x => x.ToSubscriptionModel()).ToList() ?? new List<SubscriptionModel>(),
                Stores = responseDto.Profile?.Stores,
                Addresses = responseDto.Profile?.Addresses,
                UserStatus = responseDto.Profile?.UserStatus,
                ConfirmPhoneDt = responseDto.Profile?.ConfirmPhoneDt,
                ClientAccountId = responseDto.Profile?.ClientAccountId,
                MagentoAccountId = responseDto.Profile?.MagentoAccountId ?? 0,
                PhoneConfirmation = responseDto.Profile?.PhoneConfirmation ?? false,
                PrivacyPolicyFlag = responseDto.Profile?.PrivacyPolicyFlag.FromApiBoolString() ?? false, 
                LoyaltyFlag = responseDto.Profile?.LoyaltyFlag.FromIntBoolString() ?? false,
                LoyaltyId = responseDto.Profile?.LoyaltyId ?? string.Empty, 
                EReceiptEnabled = responseDto.Profile?.EreceiptFlag ?? false,
                IsLanmerioEmployee = responseDto.Profile?.EmployeeFlag ?? false
            };
        }
        
        /// <summary>
        /// Applies the same field rules as ToProfileModel, including the null-profile defaults and
        /// the strict birthday pattern, and adds the access token from the top-level response.
        /// Select(ToSubscriptionModel) as a method group resolves to the private SubscriptionDto
        /// overload by element type.
        /// </summary>
        public static ProfileWithTokenModel ToProfileWithTokenModel(this CreateNewAccountResponseDto responseDto)
        {
            return new ProfileWithTokenModel()
            { 
                Token = responseDto.AccessToken,
                FirstName = responseDto.Profile?.GivenName,
                LastName = responseDto.Profile?.Sn,
                Patronymic = responseDto.Profile?.Patronymic,
                Email = responseDto.Profile?.Mail,
                Phone = responseDto.Profile?.TelNumForReg,
                Gender = responseDto.Profile?.Sex.ToGender() ?? Gender.Unknown,
                Birthday = responseDto.Profile?.Birthday != null ? DateTime.ParseExact(responseDto.Profile?.Birthday, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture) : (DateTime?) null,
                Region = responseDto.Profile?.Region,
                City = responseDto.Profile?.City,
                SourceRegistration = responseDto.Profile?.SourceRegistration,
                Subscribes = responseDto.Profile?.Subscribes?.Select(ToSubscriptionModel).ToList() ?? new List<SubscriptionModel>(),
                Stores = responseDto.Profile?.Stores,
                Addresses = responseDto.Profile?.Addresses,
                UserStatus = responseDto.Profile?.UserStatus,
                ConfirmPhoneDt = responseDto.Profile?.ConfirmPhoneDt,
                ClientAccountId = responseDto.Profile?.ClientAccountId,
                MagentoAccountId = responseDto.Profile?.MagentoAccountId ?? 0,
                PhoneConfirmation = responseDto.Profile?.PhoneConfirmation ?? false,
                PrivacyPolicyFlag = responseDto.Profile?.PrivacyPolicyFlag.FromApiBoolString() ?? false,
                EReceiptEnabled = responseDto.Profile?.EreceiptFlag ?? false
            };
        }
        
        /// <summary>
        /// Builds the subscription catalogue. Types become SubscriptionTypeModel objects and
        /// communication types go through the SubscriptionCommunicationModel constructor. Neither
        /// list is null-checked, so a null list makes Select throw ArgumentNullException.
        /// </summary>
        public static SubscriptionsListModel ToSubscriptionModel(this SubscriptionsListDto dto)
        {
            return new SubscriptionsListModel
            {
                SubscriptionTypes = dto.SubscriptionTypes.Select(x => new SubscriptionTypeModel()
                { 
                    Id = x.Id, 
                    Title = x.Title
                }).ToList(),
                SubscriptionCommTypes = dto.SubscriptionCommunicationTypes.Select(x => 
                    new SubscriptionCommunicationModel(x.Id, x.Title)).ToList()
            };
        }

        /// <summary>
        /// Private, so it serves only the profile mappings above. CommunicationType and Type are
        /// dereferenced directly, so each subscription must carry both.
        /// </summary>
        private static SubscriptionModel ToSubscriptionModel(this SubscriptionDto dto)
        {
            return new SubscriptionModel
            {
                Id = dto.Id,
                StartDate = dto.StartDate,
                EndDate = dto.EndDate,
                CommunicationType = new SubscriptionCommunicationModel(dto.CommunicationType.Id, dto.CommunicationType.Title),
                Type = new SubscriptionTypeModel()
                {
                    Id = dto.Type.Id, 
                    Title = dto.Type.Title
                }
            };
        }

        /// <summary>
        /// Reverse of ToProfileModel, for sending a profile to the API. Birthday is written with
        /// the same dd.MM.yyyy pattern the readers parse, and a null birthday stays null.
        /// Subscribes must be non-null because Select is called on it directly. Gender and both
        /// flags go through the encoders below, so a profile read in and written back keeps its
        /// encodings.
        /// </summary>
        public static ProfileDto ToProfileDto(this ProfileModel model)
        {
            return new ProfileDto()
            {
                GivenName = model.FirstName,
                Sn = model.LastName,
                Patronymic = model.Patronymic,
                Mail = model.Email,
                TelNumForReg = model.Phone,
                Sex = model.Gender.ToGenderString(),
                Birthday = model.Birthday?.ToString("dd.MM.yyyy"),
                Region = model.Region,
                City = model.City,
                Subscribes = model.Subscribes.Select(ToSubscriptionDto).ToList(),
                Stores = model.Stores,
                Addresses = model.Addresses,
                UserStatus = model.UserStatus,
                ConfirmPhoneDt = model.ConfirmPhoneDt,
                ClientAccountId = model.ClientAccountId,
                MagentoAccountId = model.MagentoAccountId,
                PhoneConfirmation = model.PhoneConfirmation,
                PrivacyPolicyFlag = model.PrivacyPolicyFlag.ToApiBoolString(), 
                LoyaltyFlag = model.LoyaltyFlag.ToIntBoolString(),
                LoyaltyId = model.LoyaltyId,
                EreceiptFlag = model.EReceiptEnabled
            };
        }
        
        /// <summary>
        /// Copies a subscription back into API form; the model's CommunicationType and Type must
        /// both be non-null.
        /// </summary>
        public static SubscriptionDto ToSubscriptionDto(this SubscriptionModel model)
        {
            return new SubscriptionDto()
            {
                Id = model.Id,
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                CommunicationType = new SubscriptionCommunicationDto()
                {
                    Id = model.CommunicationType.Id,
                    Title = model.CommunicationType.Title
                },
                Type = new SubscriptionTypeDto()
                {
                    Id = model.Type.Id,
                    Title = model.Type.Title
                }
            };
        }

        /// <summary>
        /// The parse ignores case, so the lowercase name written by ToGenderString reads back as
        /// the same member. Null or unmatched text yields Unknown. Enum.TryParse also accepts
        /// numeric strings, so "1" yields whatever value 1 is, defined or not.
        /// </summary>
        public static Gender ToGender(this string genderString)
        {
            return Enum.TryParse(genderString, true, out Gender result) ? result : Gender.Unknown;
        }
        
        /// <summary>
        /// Unknown is sent as null rather than as text; any other member is sent as its lowercased
        /// name.
        /// </summary>
        public static string ToGenderString(this Gender gender)
        {
            return gender == Gender.Unknown ? null : gender.ToString().ToLower();
        }
        
        /// <summary>
        /// String flags use "1" for true and "0" for false.
        /// </summary>
        public static string ToApiBoolString(this bool flag)
        {
            return flag ? "1" : "0";
        }

        /// <summary>
        /// Only the exact string "1" is true; null, "0", "true" and " 1" all give false.
        /// </summary>
        public static bool FromApiBoolString(this string flag)
        {
            return "1".Equals(flag);
        }

        /// <summary>
        /// Only 1 counts as true; 0, 2 and -1 all give false.
        /// </summary>
        public static bool FromIntBoolString(this int flag)
        {
            return flag == 1;
        }
        
        /// <summary>
        /// Returns the integer 1 or 0, the encoding FromIntBoolString reads back.
        /// </summary>
        public static int ToIntBoolString(this bool flag)
        {
            return flag ? 1 : 0;
        }
    }
}
