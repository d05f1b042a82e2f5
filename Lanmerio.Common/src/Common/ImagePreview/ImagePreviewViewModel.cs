/*
 * Shows an image preview screen from a title and an image URL. The nested Parameter carries both
 * values in, and the view model exposes them read-only.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Common.ImagePreview
{
    public class ImagePreviewViewModel : ScreenViewModel
    {
        #region Parameters
        public class Parameter
        {
            public string Title { get; }
            public string ImageUrl { get; }

            public Parameter(string title, string imageUrl)
            {
                Title = title;
                ImageUrl = imageUrl;
            }
        }
        #endregion
        
        private readonly Parameter _parameter;

        /// <summary>
        /// The parameter is stored as given, and Title and ImageUrl read through it on each access.
        /// </summary>
        public ImagePreviewViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }
       
        public string Title => _parameter.Title;

        public string ImageUrl => _parameter.ImageUrl;
    }
}
