using System.IO;

namespace Lanmerio.Common.Cashback.Wallet.DTO
{
    /// <summary>
    /// The .pkpass file for Apple Wallet.
    /// </summary>
    public class PassiOSDTO
    {
        public PassiOSDTO(Stream fileStream)
        {
            FileStream = fileStream;
        }

        public Stream FileStream { get; }
    }
}
