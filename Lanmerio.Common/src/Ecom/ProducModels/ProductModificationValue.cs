/*
 * One option of a modification, with key, description, preview image id and image ids, all
 * defaulting to empty rather than null.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductModificationValue
    {
        public string Key { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string PreviewImageId { get; set; } = string.Empty;
        public List<string> ImageIds { get; set; } = new List<string>();
    }
}
