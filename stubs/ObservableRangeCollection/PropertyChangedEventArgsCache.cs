// Stand-in for the property args cache that comes with ObservableRangeCollection (not served
// here): shared PropertyChangedEventArgs for the grouping collections' own properties.
using System.ComponentModel;

namespace System.Collections.ObjectModel
{
    public static class PropertyChangedEventArgsCache
    {
        public static readonly PropertyChangedEventArgs StartIndex = new PropertyChangedEventArgs("StartIndex");
    }
}
