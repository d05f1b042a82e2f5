// Stand-in for Xamarin.Essentials.FeatureNotEnabledException: thrown when a device feature is turned off. The code catches it.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message)
            : base(message)
        {
        }
    }
}
