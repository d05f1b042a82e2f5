/*
 * Builds checkout delivery date view models from server dates. Each day is labelled today,
 * tomorrow or its capitalised Russian weekday name. It also gets a day-and-month subtitle and its
 * time slots shown as from-to ranges.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.DTO;

namespace Lanmerio.Common.Ecom.Cart
{
    public static class CheckoutDeliveryMapper
    {
        private const string Today = "Сегодня";
        private const string Tomorrow = "Завтра";

        public static List<DeliveryDateItemViewModel> Map(CheckoutDate[] dates)
        {
            var culture = CultureInfo.GetCultureInfo("ru-RU");
            var formatInfo = culture.DateTimeFormat;
            var dateInfo = new List<DeliveryDateItemViewModel>(dates.Length);

            // Today and tomorrow come from the device's local clock, so the labels depend on
            // device time.
            var today = DateTimeOffset.Now.Date;
            var tomorrow = today.AddDays(1);

            foreach (var date in dates)
            {
                var d = date.Date.Date;
                
                // For example, a date one day after today gets Tomorrow, and a date two days after
                // gets its weekday name.
                var header = Today;
                if (d != today)
                    if (d == tomorrow)
                        header = Tomorrow;
                    else if (d != today)
                        header = culture.TextInfo.ToTitleCase(formatInfo.GetDayName(d.DayOfWeek));

                // The genitive month form is the one used after a day number in Russian. Month
                // starts at 1 but the array starts at 0, hence the minus one.
                var monthName = formatInfo.MonthGenitiveNames[d.Month - 1];
                var subtitle = $"{d.Day} " + culture.TextInfo.ToTitleCase(monthName);

                var timeItems = date.Times
                    .Select(x => new DeliveryTimeItemViewModel(x.Id, x.From + "-" + x.To))
                    .ToArray();

                // The date is passed as yyyy-MM-dd.
                var item = new DeliveryDateItemViewModel(d.ToString("yyyy-MM-dd"), header, subtitle, timeItems);
                dateInfo.Add(item);
            }

            return dateInfo;
        }
    }
}
