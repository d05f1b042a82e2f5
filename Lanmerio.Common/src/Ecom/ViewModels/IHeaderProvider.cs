/*
 * Supplies the headers to send with a given URL and judges whether a set of headers is acceptable.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ViewModels
{
    public interface IHeaderProvider
    {
        IDictionary<string, string> GetHeaders(string url);

        bool IsValidHeaders(IDictionary<string, string> headers);
    }
}
