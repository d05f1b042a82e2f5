using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Cart.Managers
{
    public interface IHeaderProvider
    {
        IDictionary<string, string> GetHeaders(string url);

        bool IsValidHeaders(IDictionary<string, string> headers);
    }
}
