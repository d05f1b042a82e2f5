/*
 * Holds a bindable toolbar title and a ShowScrolledLine flag. Both setters raise PropertyChanged
 * only when the value actually changes.
 */
using System;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Common
{
    public class ToolbarViewModel : BaseItemViewModel
    {
        private string _title = string.Empty;
        private bool _showScrolledLine;

        public string Title
        {
            get => _title;
            set
            {
                // The comparison is ordinal, so a change of case alone, such as "Cart" to "cart",
                // still raises a notification.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
        
        public bool ShowScrolledLine
        {
            get => _showScrolledLine;
            set
            {
                if (_showScrolledLine == value)
                {
                    return;
                }
                
                _showScrolledLine = value;
                RaisePropertyChanged(nameof(ShowScrolledLine));
            }
        }
        
        /// <summary>
        /// Omitting showScrolledLine resets it to false rather than keeping its current value.
        /// </summary>
        public void Bind(string title, bool showScrolledLine = false)
        {
            Title = title;
            ShowScrolledLine = showScrolledLine;
        }
     
    }
}
