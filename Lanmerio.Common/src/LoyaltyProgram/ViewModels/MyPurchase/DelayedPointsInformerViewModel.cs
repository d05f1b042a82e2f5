/*
 * Screen model for an informer about points that are not yet active: a fixed title, a close
 * command, and a description whose linked phrase triggers a command preset with the loyalty policy
 * info-page parameter.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.InfoPages;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase
{
    public class DelayedPointsInformerViewModel : ScreenViewModel
    {
        public string Title { get; } = "Неактивные баллы";

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand<InfoPageViewModel.Parameter> OpenLoyaltyPolicyCommand { get; } =
            new UICommand<InfoPageViewModel.Parameter>(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy));

        public DelayedPointsInformerViewModel()
        {
            // The second string is a phrase inside the first; its action goes through
            // OpenLoyaltyPolicyCommand rather than opening the page directly.
            Description = new LinkedText(
                "За часть товаров начисленные баллы станут активными через 14 дней после совершения покупки в соответствии с\u00A0правилами программы лояльности",
                "правилами программы лояльности",
                () => OpenLoyaltyPolicyCommand.Trigger() 
            );
        }
        public LinkedText Description { get; }
    }
}
