/*
 * Row model for the car list: it either wraps a Car or carries only a view type such as the
 * add-new-car row. Without a car, CarNumber is empty, CarName is a single space and IsEnabled is
 * false.
 */
using Lanmerio.Common.Ecom.Drive;

namespace Lanmerio.Common.Drive
{
    public class UserCarsItemViewModel
    {
        public UserCarsItemViewModel(Car car)
        {
            Car = car;
        }
        
        public UserCarsItemViewModel(UserCarsItemViewType viewType)
        {
            ViewType = viewType;
        }
        
        public Car Car { get; private set; }
        public string CarNumber => Car?.CarNumber ?? string.Empty;
        public string CarName =>  (Car?.CarColor ?? string.Empty) + ' ' + (Car?.CarMark ?? string.Empty);
        public bool IsEnabled => Car?.IsDefault ?? false;
        public UserCarsItemViewType ViewType { get; set;}
    }
}
