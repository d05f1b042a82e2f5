/*
 * Builds image links as the current environment's base URL followed by /files/ and the image id.
 */
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom
{
	public class EcomImageLinkProvider : IEcomImageLinkProvider
	{
		private readonly EcomBaseUrlProvider _baseUrlProvider;
		private readonly IEnvironmentManager _environmentManager;

		public EcomImageLinkProvider(EcomBaseUrlProvider baseUrlProvider, IEnvironmentManager environmentManager)
		{
			_baseUrlProvider = baseUrlProvider;
			_environmentManager = environmentManager;
		}

		/// <summary>
		/// A missing id yields null, while the string overload yields an empty string, so callers
		/// must handle both. With id 42 the result is the base URL plus /files/42.
		/// </summary>
		public string BuildLink(long? imageId)
		{
			if (!imageId.HasValue)
			{
				return null;
			}

			// The base URL is looked up on every call, so a change of environment affects the next
			// link built.
			var baseUrl = _baseUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment);
			return string.Format("{0}/files/{1}", baseUrl, imageId);
		}

		public string BuildLink(string imageId)
		{
			if (string.IsNullOrEmpty(imageId))
			{
				return string.Empty;
			}

			var baseUrl = _baseUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment);
			return baseUrl + "/files/" + imageId;
		}
	}
}
