using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Utilities
{
    public static class NotifyPropertyChangedExtensions
    {
        /// <summary>
        /// Stores the value and raises PropertyChanged for the calling property only when it
        /// differs from the current one.
        /// </summary>
        public static bool SetValueIfChanged<T>(this NotifyPropertyChanged source, ref T field, T value,
            [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            source.RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Like SetValueIfChanged, comparing the texts ordinally.
        /// </summary>
        public static bool SetTextIfChanged(this NotifyPropertyChanged source, ref string field, string value,
            [CallerMemberName] string propertyName = null)
        {
            if (string.Equals(field, value, StringComparison.Ordinal))
            {
                return false;
            }

            field = value;
            source.RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
