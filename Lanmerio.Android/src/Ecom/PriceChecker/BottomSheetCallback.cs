/*
 * Adapts the Material bottom sheet callback to observables, pushing each slide offset and each
 * state change into its own subject. The subjects are hot, so subscribers only see events raised
 * after they subscribe.
 */
using System;
using System.Reactive.Subjects;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.BottomSheet;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    public class BottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
    {
        private readonly Subject<float> _slideSubject = new Subject<float>();
        private readonly Subject<int> _stateSubject = new Subject<int>();

        /// <summary>
        /// JNI constructor, used when the Android runtime wraps an existing Java instance.
        /// </summary>
        public BottomSheetCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BottomSheetCallback()
        {
        }

        public IObservable<float> Slide => _slideSubject;

        public IObservable<int> State => _stateSubject;

        public override void OnSlide(View bottomSheet, float newState) => _slideSubject.OnNext(newState);

        public override void OnStateChanged(View view, int state) => _stateSubject.OnNext(state);
    }
}
