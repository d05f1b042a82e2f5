/*
 * Wraps a Category for display, passing through its id, name, type, code and child list. It also
 * holds two settable flags, expanded and highlighted.
 */
using Lanmerio.Common.Ecom;
using PropertyChanged;
using System.Collections.Generic;

namespace Lanmerio.Common.Home
{
    public class CategoryItemViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Category Category { get; }
        public long Id => Category.Id;
        public string Title => Category.Name;
        public CategoryType CategoryType => Category.Type;
        public List<Category> Categories => Category.Items;
        public string Code => Category.Code;

        /// <summary>
        /// True only for the one category whose code matches this literal exactly, with case
        /// counted.
        /// </summary>
        public bool IsGradientColor => Category.Code == "tovary-dlya-dachi";

        public bool IsExpanded { get; set; }
        public bool IsHighlighted { get; set; }

        public CategoryItemViewModel(Category category)
        {
            Category = category;
        }
    }
}
