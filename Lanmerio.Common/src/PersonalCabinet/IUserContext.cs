/*
 * Holds the signed-in user's state for the whole app and exposes property-change notifications.
 * Handlers of the login and logout events return a Task. IsFirstTimeLogin is read after an e-mail
 * login to choose the dialog texts, and it is cleared when that dialog's Proceed runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.PersonalCabinet
{
    public interface IUserContext : INotifyPropertyChanged
    {
        event Func<Task> AfterLoggedIn;
        event Func<Task> AfterLoggedOut;

        bool Authorized { get; set; }
        bool IsSignupWasShown { get; set; }
        bool IsFirstTimeLogin { get; set; }
        bool IsJustRegistered { get; set; }
        bool IsAuthorizedAcrossRegistration { get; set; }
        ProfileModel Profile { get; set; }

        /// <summary>
        /// -1 while no status is stored.
        /// </summary>
        int PhoneStatus { get; set; }

        LoyaltyCardEntity LoyaltyCard { get; set; }
        List<string> LoyaltyProgramSegments { get; set; }

        Task LogIn();
        Task LogOut();
    }
}
