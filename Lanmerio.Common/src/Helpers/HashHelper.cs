using System.Security.Cryptography;
using System.Text;

namespace Lanmerio.Common.Helpers
{
    public static class HashHelper
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
        /// </summary>
        public static string GetMD5(string text)
        {
            var hash = MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
            var result = new StringBuilder(hash.Length * 2);
            foreach (var b in hash)
            {
                result.Append(b.ToString("x2"));
            }

            return result.ToString();
        }
    }
}
