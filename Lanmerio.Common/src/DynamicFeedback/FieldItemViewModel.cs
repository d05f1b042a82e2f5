using Lanmerio.Common.Base;

namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// One input field of the feedback form: its hint, typed text, input mask and error.
    /// </summary>
    public class FieldItemViewModel : BaseItemViewModel
    {
        private string _text = string.Empty;
        private string _errorText = string.Empty;

        public FieldItemViewModel(FieldType fieldType, string hint)
        {
            FieldType = fieldType;
            Hint = hint;
        }

        public FieldType FieldType { get; }

        public string Hint { get; }

        /// <summary>
        /// Input mask in the input-mask notation ([00] is two digits).
        /// </summary>
        public string Mask => FieldType == FieldType.DateTime ? "[00].[00].[0000] [00]:[00]" : "[00].[00].[0000]";

        public string Text
        {
            get => _text;
            set
            {
                if (SetProperty(ref _text, value ?? string.Empty))
                {
                    ErrorText = string.Empty;
                }
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (SetProperty(ref _errorText, value ?? string.Empty))
                {
                    RaisePropertyChanged(nameof(Error));
                }
            }
        }

        public bool Error => !string.IsNullOrEmpty(ErrorText);
    }
}
