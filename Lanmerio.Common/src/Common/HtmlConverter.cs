/*
 * Turns an HTML fragment into a complete page with full-width, zero-margin styling, unless the
 * input already contains a closing html tag.
 */
namespace Lanmerio.Common.Common
{
    public static class HtmlConverter
    {
        public static string WrapIntoHtml(string content)
        {
            // The check is ordinal and case-sensitive, so "</HTML>" still gets wrapped, and null
            // content throws NullReferenceException. A fragment like "<p>Hi</p>" becomes the body
            // of the new page. Doubled braces in the interpolated string emit literal CSS braces.
            if (!content.Contains("</html>"))
            {
                return $@"<html>
                        <head>
                            <style>
                                html, body {{
                                    word-break:break-word;
                                    width:100%;max-width:100%;
                                    height:100%;
                                    margin:0;
                                    padding:0;
                                    font-size:14px;
                                    font-family:'Roboto',sans-serif; }}
                                    img, table {{
                                    width:100% !important;
                                    max-width:100%; }}
                            </style>
                        </head>
                        <body>
                            {content}
                        </body>
                    </html>";
            }

            return content;
        }
    }
}
