using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Common
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Copies the rest of the stream; the token is checked between chunks, so a cancelled copy
        /// throws OperationCanceledException.
        /// </summary>
        public static Task CopyWithCancellationToAsync(this Stream source, Stream destination, CancellationToken cancellationToken)
        {
            return source.CopyToAsync(destination, 81920, cancellationToken);
        }
    }
}
