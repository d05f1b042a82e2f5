/*
 * Holds the bottom-tab titles as static fields, which stay reassignable at runtime because none is
 * readonly.
 */
namespace Lanmerio.Common.Common
{
	public static class AppStrings
	{
		public static string HomeTabName = "Главная";
		public static string CartTabName = "Корзина";
		public static string LoyaltyTabName = "Карта ТОРГСЕТЬ";
		public static string CatalogTabName = "Каталог";
		public static string ProfileTabName = "Профиль";
	}
}
