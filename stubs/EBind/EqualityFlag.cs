// Stand-in for EBind's EqualityFlag (the package is not served here). Added to an EBinding with
// Add(flag) or as an item of its collection initialiser, a flag sets the mode of the bindings
// added after it, until the next flag replaces it. Only the members the callers name.
using System;

namespace EBind
{
    [Flags]
    public enum EqualityFlag
    {
        /// <summary>`left == right` copies right to left only, never back.</summary>
        OneWay = 1,

        /// <summary>The same as <see cref="OneWay"/>.</summary>
        SINGLE_DIRECTION = OneWay,

        /// <summary>
        /// `left == right` also copies left back to right when left changes (where right is a
        /// settable member); the default mode, named to end an earlier OneWay.
        /// </summary>
        TwoWay = 2,

        /// <summary>
        /// `left == right` copies left to right only, on creation and when left changes; changes of
        /// right are not watched.
        /// </summary>
        OneWayToSource = 4,

        /// <summary>Nothing is copied or run when the binding is added; only later changes act.</summary>
        NoInitialTrigger = 8,

        /// <summary>
        /// A binding acts only when its computed value (for ==) or its call's argument values
        /// differ from those of its last run.
        /// </summary>
        OnlyIfChanged = 16,

        /// <summary>Left is re-set from right on every change of right and never written back: as OneWay.</summary>
        Invalidate = 32,

        /// <summary>No behaviour of its own shown by the callers: the default mode.</summary>
        Other = 64,

        /// <summary>No behaviour of its own shown by the callers: the default mode.</summary>
        CompareSubset = 128,

        /// <summary>
        /// Right is set into left (the callers bind view-model text into labels): the default
        /// mode.
        /// </summary>
        ReverseSetter = 256,

        /// <summary>No behaviour of its own shown by the callers: the default mode.</summary>
        If = 512,
    }
}
