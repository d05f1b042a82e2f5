/*
 * Kinds of entry in the user's car list: a saved car, or the add-new entry.
 */
namespace Lanmerio.Common.Ecom.Drive
{
    public enum UserCarsItemViewType
    {
        UserCar,
        AddNewUserCar
    }
}
