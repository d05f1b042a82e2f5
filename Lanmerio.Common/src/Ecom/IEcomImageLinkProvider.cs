/*
 * Builds an image link from an image id, given either as a nullable number or as a string.
 */
namespace Lanmerio.Common.Ecom
{
	public interface IEcomImageLinkProvider
	{
		string BuildLink(long? imageId);

		string BuildLink(string imageId);
	}
}
