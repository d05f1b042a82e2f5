/*
 * Screen view model for public transport directions: it holds fixed title and subtitle strings and
 * copies the description from its Parameter once, in the constructor.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Profile.Stores
{
    public class PublicTransportDetailsViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public Parameter(string description)
            {
                Description = description;
            }

            public string Description { get; }
        }
        
        public string Title => "Как добраться";

        public string Subtitle => "Общественный транспорт";

        public string Description { get; }
        
        public PublicTransportDetailsViewModel(Parameter parameter)
        {
            // The parameter must not be null, or this line throws during construction.
            Description = parameter.Description;
        }
    }
}
