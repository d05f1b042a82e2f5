/*
 * Holds the event names and screen names sent to AppMetrica as plain string constants, grouped by
 * the flow they belong to. AppMetrica reads AuthSuccess when a login completes, and the nested
 * ScreenNames for the source screen. Values ending in an underscore are prefixes that AppMetrica
 * joins with a catalog, collection or product title. Changing any value changes the name stored in
 * the analytics data, so existing reports would no longer match new events.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Analytics.YandexAppMetrica
{
    public class AppMetricaConstants
    {
        //Auth
        public const string AuthView = "welcomeScreenView";
        public const string AuthLoginButton = "welcomeScreenButtonAuth";
        public const string AuthPhoneEntered = "authorisationPhone";
        public const string AuthPhoneValidated = "authorisationPhoneVerification";
        /// <summary>
        /// Sent by the AppMetrica login handler with an empty JSON after each successful login.
        /// </summary>
        public const string AuthSuccess = "authorisationSuccess";
        public const string AuthError = "authorisationError";
        public const string AuthRegisterButton = "welcomeScreenButtonRegistration";

        //Registration
        public const string RegistrationView = "registrationScreenView";
        public const string RegistrationPhoneEnterStart = "registrationScreenPhoneStart";
        public const string RegistrationGetCodeButton = "registrationScreenButtonGetCode";
        public const string RegistrationCloseButton = "registrationScreenButtonClose";
        public const string RegistrationCodeSent = "registrationScreenNieventCodeSent";
        
        //Code verification
        public const string CodeVerificationView = "phoneVerificationScreenView";
        public const string CodeVerificationCodeEnterStart = "phoneVerificationScreenCodeStart";
        public const string CodeVerificationRequestAgainButton = "phoneVerificationScreenButtonRepeatCode";
        public const string CodeVerificationCantLogin = "phoneVerificationScreenButtonHelp";
        public const string CodeVerificationCloseButton = "phoneVerificationScreenButtonClose";
        public const string CodeVerificationError = "phoneVerificationScreenNieventCodeError";
        
        //Can't login
        public const string CantLoginView = "helphelpScreenView";
        public const string CantLoginSendFeedbackButton = "helphelpScreenViewScreenButtonForm";
        public const string CantLoginCloseButton = "helpScreenButtonClose";
        
        //Feedback
        public const string FeedbackView = "helpFormScreenView";
        public const string FeedbackAttachFilesButton = "helpFormScreenButtonFileAttach";
        public const string FeedbackSendButton = "helpFormScreenButtonSubmit";
        public const string FeedbackSubmitSuccess = "helpFormScreenNieventSuccess";
        public const string FeedbackSubmitError = "helpFormScreenNieventError";
        public const string FeedbackSuccessView = "helpFormSuccessScreenView";
        public const string FeedbackSuccessGreatButton = "helpFormSuccessScreenButtonGreat";

        //Registration 2
        public const string RegistrationAlreadyRegisteredView = "registrationStep2ScreenView";
        public const string RegistrationAlreadyRegisteredLoginButton = "registrationStep2ScreenButtonExistingAcc";
        public const string RegistrationNewAccountView = "registrationNewAccScreenView";
        public const string RegistrationNewAccountRegisterButton = "registrationNewAccScreenButtonReg";
        public const string RegistrationNewAccountRegistrationSuccess = "registrationNewAccScreenNieventSuccess";
        public const string RegistrationNewAccountRegistrationError = "registrationNewAccScreenNieventError";
        public const string OrdersPayOrderButton = "myordersScreenButtonReturnToPayment";
        public const string OrdersRepeatOrderButton = "myordersScreenButtonRepeatOrder";
        public const string OrdersCancelOrderButton = "myordersScreenButtonCancelOrder";
        
        //Onboarding
        public const string OnboardingView = "onboardingView";
        public const string OnboardingActionButton = "onboardingButton";
        public const string OnboardingSkipButton = "onboardingSkip";
        
        //Cart
        public const string CartView = "cartScreenView";
        public const string CartCheckoutButton = "cartScreenButtonCheckout";
        public const string CartError = "cartScreenNiEventError";
        
        //Checkout
        public const string CheckoutPayButton = "checkout1ScreenButtonPay";
        
        //Payment
        public const string PaymentView = "paymentScreenView";
        public const string PaymentError = "paymentScreenPaymentError";
        //Screen names
        public class ScreenNames
        {
            /// <summary>
            /// Returned by AppMetrica for HomeViewModel, for any unlisted view model type and for
            /// null.
            /// </summary>
            public const string Main = "Main";
            /// <summary>
            /// Prefix; AppMetrica appends the products list title.
            /// </summary>
            public const string Catalog = "Catalog_";
            /// <summary>
            /// Prefix shared by the four product-related view models; AppMetrica appends a product
            /// title, or nothing when no title source is supplied.
            /// </summary>
            public const string ProductCard = "Item_";
            public const string Cart = "Cart";
            public const string EmptyCart = "emptyCartScreen";
            /// <summary>
            /// Prefix; AppMetrica appends the static product list title.
            /// </summary>
            public const string ProductsCollections = "Сollections_";
            public const string Checkout = "Checkout";
            public const string ThankYou = "ThankYou";
            public const string Favourite = "Favourite";
            /// <summary>
            /// Used for SplashViewModel; OpenQrTapped sends the same text as a literal for unknown
            /// origins.
            /// </summary>
            public const string SplashNoConnection = "noConnection";
            public const string ErrorFullscreen = "ErrorFullscreen";
            public const string Loyalty = "Loyalty";
            /// <summary>
            /// Reported for MyOffersViewModel, so that screen's name uses the loyalty_ naming
            /// instead of the capitalized style of the others.
            /// </summary>
            public const string MyOffers = "loyalty_all_offers";
        }
        
        //Promotion
        public const string PromotionView = "promoView";
        /// <summary>
        /// Same text as the literal that AppMetrica.SeasonOfferClick sends.
        /// </summary>
        public const string PromotionClick = "promoClick";
    }
}
