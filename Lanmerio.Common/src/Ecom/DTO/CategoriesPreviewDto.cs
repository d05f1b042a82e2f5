namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// The preview of a category; nothing reads its fields yet.
    /// </summary>
    public class CategoriesPreviewDto
    {
    }
}
