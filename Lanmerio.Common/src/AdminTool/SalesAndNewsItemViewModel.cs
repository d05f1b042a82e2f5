/*
 * Wraps a Promotion for display: identity, kind, deeplink and image are read straight from it,
 * while name, description, link text and link are copied from its category fields into settable
 * properties that raise PropertyChanged. Each setter compares ordinally and skips both the
 * assignment and the event when the value is unchanged. Two view models are equal when their
 * promotions are equal.
 */
using System;
using System.ComponentModel;

namespace Lanmerio.Common.AdminTool
{
    public class SalesAndNewsItemViewModel : INotifyPropertyChanged, IEquatable<SalesAndNewsItemViewModel>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Promotion Promotion { get; }

        public int Id => Promotion.Id;

        public PromotionKind PromotionKind => Promotion.PromotionKind;

        public Deeplinks.DeeplinkType? Deeplink => Promotion.Deeplink;

        public string ImageUrl => Promotion.Picture;

        public string DeeplinkId => Promotion.DeeplinkId;

        private string name;
        public string Name
        {
            get => name;
            set
            {
                // Ordinal comparison means a change of case alone still counts as a change; two
                // nulls compare equal and raise nothing.
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string description;
        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                    return;
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        private string promotionLinkText;
        public string PromotionLinkText
        {
            get => promotionLinkText;
            set
            {
                if (string.Equals(promotionLinkText, value, StringComparison.Ordinal))
                    return;
                promotionLinkText = value;
                OnPropertyChanged(nameof(PromotionLinkText));
            }
        }

        private string promotionLink;
        public string PromotionLink
        {
            get => promotionLink;
            set
            {
                if (string.Equals(promotionLink, value, StringComparison.Ordinal))
                    return;
                promotionLink = value;
                OnPropertyChanged(nameof(PromotionLink));
            }
        }
        
        /// <summary>
        /// The setters run here before anyone can subscribe, so these first assignments raise
        /// events with no handler attached.
        /// </summary>
        public SalesAndNewsItemViewModel(Promotion promotion, IAdminContext adminContext = null)
        {
            Promotion = promotion;
            Name = promotion.CategoryTitle;
            Description = promotion.CategoryDescription;
            PromotionLinkText = promotion.CategoryLinkText;
            PromotionLink = promotion.CategoryLink;
        }
        
        /// <summary>
        /// A null other returns false; otherwise equality depends only on Promotion.Equals and
        /// ignores the edited text properties.
        /// </summary>
        public bool Equals(SalesAndNewsItemViewModel other)
        {
            if (other == null)
                return false;

            return Promotion.Equals(other.Promotion);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
