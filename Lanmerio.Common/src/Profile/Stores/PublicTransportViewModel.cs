/*
 * Screen view model that exposes a public transport description passed in through its Parameter.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Profile.Stores
{
    public class PublicTransportViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public Parameter(string description)
            {
                Description = description;
            }

            public string Description { get; }
        }

        private readonly Parameter _parameter;
        
        public PublicTransportViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        /// <summary>
        /// Read through the stored Parameter on each access instead of being copied, so a null
        /// parameter fails only when Description is first read.
        /// </summary>
        public string Description => _parameter.Description;
    }
}
