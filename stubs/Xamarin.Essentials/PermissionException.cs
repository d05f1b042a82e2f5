// Stand-in for Xamarin.Essentials.PermissionException: thrown when a permission the call needs is not granted. The code catches it.
using System;

namespace Xamarin.Essentials
{
    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message)
            : base(message)
        {
        }
    }
}
