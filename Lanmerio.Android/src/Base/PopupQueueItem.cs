/*
 * A queue entry that pairs a screen type with a parameter of any kind. Equality, the operators and
 * the hash code all use ScreenType alone, so a lookup by equality finds an item for the same
 * screen whatever its parameter.
 */
using System;
using System.Collections.Generic;

namespace Lanmerio.Android.Base
{
    public class PopupQueueItem
    {
        public Type ScreenType { get; }

        public object Parameter { get; }

        public PopupQueueItem(Type type, object parameter)
        {
            ScreenType = type;
            Parameter = parameter;
        }

        public static bool operator ==(PopupQueueItem a, PopupQueueItem b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // The parameter is ignored here: two items of the same type with parameters 1 and 2
            // compare equal.
            return a.ScreenType == b.ScreenType;
        }

        public static bool operator !=(PopupQueueItem a, PopupQueueItem b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is PopupQueueItem item && EqualityComparer<Type>.Default.Equals(ScreenType, item.ScreenType);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ScreenType);
        }
    }
}
