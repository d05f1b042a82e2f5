using Lanmerio.Common.Base;

namespace Lanmerio.Common.InfoPages.Models
{
    /// <summary>
    /// One question of the FAQ list; the answer shows while isExpanded is set.
    /// </summary>
    public class FAQEntry : NotifyPropertyChanged
    {
        private bool _isExpanded;

        public FAQEntry(string question, string answer)
        {
            Question = question;
            Answer = answer;
        }

        public string Question { get; }

        public string Answer { get; }

        public bool isExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }
    }
}
