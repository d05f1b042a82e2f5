/*
 * Shows a personalized greeting popup. On Start it takes the HTML text from the greetings manager,
 * and on close it clears the manager's show flag. The analytics screen name is chosen from the
 * manager's greeting type, with Retired getting its own name.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.LoyaltyProgram.Managers;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels
{
    public class LoyaltyPersonalizedGreetingViewModel : ScreenViewModel
    {
        private readonly ILoyaltyPersonalizedGreetingsManager _personalizedGreetingsManager;

        /// <summary>
        /// This is evaluated on every read, so it follows the manager's current type. Any type
        /// other than Retired maps to the existing-customer name.
        /// </summary>
        protected override string ScreenName => _personalizedGreetingsManager.GreetingFor == ILoyaltyPersonalizedGreetingsManager.GreetingType.Retired ?
            "entry_popup_pensioner" : "entry_popup_existing_customer"; 

        /// <summary>
        /// It starts empty, so the view binds a non-null value before Start fills it.
        /// </summary>
        private string _textHtml = String.Empty;

        public LoyaltyPersonalizedGreetingViewModel(ILoyaltyPersonalizedGreetingsManager personalizedGreetingsManager)
        {
            _personalizedGreetingsManager = personalizedGreetingsManager;
        }

        public override async Task Start()
        {
            await base.Start();
           
            // The manager call is synchronous, and its message is assigned as is. An unchanged
            // value raises no notification.
            var result = _personalizedGreetingsManager.GetPersonalizedGreeting();
            TextHtml = result.GreetingMessage;
        }
        
        public string TextHtml
        {
            get => this._textHtml;
            private set
            {
                if (string.Equals(_textHtml, value, StringComparison.CurrentCulture))
                {
                    return;
                }

                this._textHtml = value;
                this.RaisePropertyChanged();
            }
        }

        public string ContinueButtonText => "Продолжить";

        public void OnClose()
        {
            // The flag is cleared on close, so whether the popup appears again depends on how the
            // manager reads it.
            _personalizedGreetingsManager.SetGreetingShouldBeShown(false);
        }
    }
}
