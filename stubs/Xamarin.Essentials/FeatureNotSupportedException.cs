// Stand-in for Xamarin.Essentials.FeatureNotSupportedException: thrown when a device feature is not supported. The code catches it.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }
}
