/*
 * Pulls the data query parameter out of a link, returning true only when the link is non-null,
 * data is present and type equals selfscanning_start. qrData may still be set when it returns
 * false.
 */
using System;
using System.Web;

namespace Lanmerio.Common.Managers.UniversalLink
{
    public class UniversalLinkParser
    {
        public bool TryParseStartQrLink(Uri fullUrl, out string qrData)
        {
            qrData = null;

            if (fullUrl == null)
            {
                return false;
            }

            var parameters = HttpUtility.ParseQueryString(fullUrl.Query);
            qrData = parameters["data"];
            var type = parameters["type"];

            return qrData != null && type == "selfscanning_start";
        }
    }
}
