using Lanmerio.Common.Base;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract
{
    /// <summary>
    /// One row of a feed list.
    /// </summary>
    public abstract class FeedItemViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Called when the user taps a row; the default ignores it.
        /// </summary>
        public virtual void OnItemsSelected(FeedItemViewModel item, int position)
        {
        }
    }
}
