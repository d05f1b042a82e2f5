using Lanmerio.Common.Base;

namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// The feedback form screen, opened with the form kind and the case it was opened for.
    /// </summary>
    public class DynamicFeedbackViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public DynamicFeedbackViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public bool WithTopicAndCategory => _parameter.State == FeedbackState.WithTopicAndCategory;

        public class Parameter
        {
            public Parameter(FeedbackState state, ForCase? forCase = null)
            {
                State = state;
                ForCase = forCase;
            }

            public FeedbackState State { get; }

            public ForCase? ForCase { get; }
        }
    }
}
