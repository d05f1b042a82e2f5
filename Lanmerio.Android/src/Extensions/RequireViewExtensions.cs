/*
 * Finds a child view by id and casts it to the requested type, throwing a descriptive exception
 * instead of returning null. Overloads search a View, an Activity or a CachingViewHolder's cache.
 * They share one message builder, and each exception is printed to the console before it is
 * thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.App;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common;
using ImTools;

namespace Lanmerio.Android.Extensions
{
    public static class RequireViewExtensions
    {
        /// <summary>
        /// Three outcomes: no view throws the not-found exception, a view of type T is returned,
        /// and a view of any other type throws InvalidCastException naming both types.
        /// </summary>
        [return: NotNull]
        public static T RequireView<T>(this View parent, int id)
            where T : View =>
            parent.FindViewById(id) switch
            {
                null => throw CreateAndOutputNotFoundException(id, parent.Resources?.GetResourceEntryName(id), parent.GetType().Name),
                T view => view,
                var other => throw CreateAndOutputCastException(id, parent.Resources?.GetResourceEntryName(id), parent.GetType().Name, typeof(T), other.GetType())
            };

        [return: NotNull]
        public static View RequireView(this View parent, int id) => parent.RequireView<View>(id);

        [return: NotNull]
        public static T RequireView<T>(this Activity parent, int id)
            where T : View =>
            parent.FindViewById(id) switch
            {
                null => throw CreateAndOutputNotFoundException(id, parent.Resources?.GetResourceEntryName(id), parent.GetType().Name),
                T view => view,
                var other => throw CreateAndOutputCastException(id, parent.Resources?.GetResourceEntryName(id), parent.GetType().Name, typeof(T), other.GetType())
            };

        /// <summary>
        /// Searches the holder's cache and takes resource names from its item view.
        /// </summary>
        [return: NotNull]
        public static T RequireCachedView<T>(this CachingViewHolder parent, int id)
            where T : View =>
            parent.FindCachedView(id) switch
            {
                null => throw CreateAndOutputNotFoundException(id, parent.ItemView.Resources?.GetResourceEntryName(id), parent.GetType().Name),
                T view => view,
                var other => throw CreateAndOutputCastException(id, parent.ItemView.Resources?.GetResourceEntryName(id), parent.GetType().Name, typeof(T), other.GetType())
            };

        /// <summary>
        /// Do runs Console.WriteLine on the new exception and returns it, so the message is printed
        /// even if a caller later catches it.
        /// </summary>
        private static NotFoundException CreateAndOutputNotFoundException(int id, string name, string parentName) =>
            new NotFoundException(GetMessage(id, name, parentName)).Do(Console.WriteLine);
        
        private static InvalidCastException CreateAndOutputCastException(int id, string name, string parentName, Type expectedType, Type actualType) =>
            new InvalidCastException(GetMessage(id, name, parentName) + $", expected type {expectedType}, actual type {actualType}").Do(Console.WriteLine);

        /// <summary>
        /// A missing name becomes unknown. For example, id 42 with no resources in a FrameLayout
        /// gives "View with resource id 42, name unknown, not found in FrameLayout". The cast
        /// exception appends the expected and actual types to this text.
        /// </summary>
        private static string GetMessage(int id, string name, string parentName) =>
            $"View with resource id {id}, name {name ?? "unknown"}, not found in {parentName}";
    }
}
