/*
 * Exception that carries only a message and adds no extra data.
 */
using System;

namespace Lanmerio.Common.Common
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }
}
