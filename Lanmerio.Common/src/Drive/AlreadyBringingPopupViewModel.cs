using Lanmerio.Common.Base;

namespace Lanmerio.Common.Drive
{
    /// <summary>
    /// The sheet telling the shopper that the order is already on its way to them.
    /// </summary>
    public class AlreadyBringingPopupViewModel : ScreenViewModel
    {
        public string Title => "Заказ уже несут";

        public string Message => "Сотрудник магазина уже несёт Ваш заказ. Статус заказа можно посмотреть в списке заказов";

        public string ButtonText => "Понятно";
    }
}
