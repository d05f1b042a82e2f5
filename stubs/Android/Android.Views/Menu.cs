// Stand-in for Android.Views.IMenu, IMenuItem, ActionMode and SearchEvent (Mono.Android), as window
// callbacks name them; no menu is shown.
using Android.Runtime;

namespace Android.Views
{
    public enum ActionModeType
    {
        Primary = 0,
        Floating = 1,
    }

    [Register("android/view/MenuItem", DoNotGenerateAcw = true)]
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible(bool visible);

        IMenuItem SetTitle(string title);
    }

    [Register("android/view/Menu", DoNotGenerateAcw = true)]
    public interface IMenu : IJavaObject
    {
        int Size();

        IMenuItem GetItem(int index);

        IMenuItem FindItem(int id);

        void Clear();
    }

    [Register("android/view/ActionMode", DoNotGenerateAcw = true)]
    public abstract class ActionMode : Java.Lang.Object
    {
        public abstract IMenu Menu { get; }

        public abstract void Finish();

        [Register("android/view/ActionMode$Callback", DoNotGenerateAcw = true)]
        public interface ICallback : IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            bool OnCreateActionMode(ActionMode mode, IMenu menu);

            void OnDestroyActionMode(ActionMode mode);

            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    [Register("android/view/SearchEvent", DoNotGenerateAcw = true)]
    public class SearchEvent : Java.Lang.Object
    {
        public SearchEvent(InputDevice inputDevice)
        {
            InputDevice = inputDevice;
        }

        public InputDevice InputDevice { get; }
    }

    /// <summary>
    /// This is empty here. Android's InputDevice describes a device, with its id, name and sources;
    /// this one only lets a SearchEvent name a device.
    /// </summary>
    [Register("android/view/InputDevice", DoNotGenerateAcw = true)]
    public sealed class InputDevice : Java.Lang.Object
    {
    }
}
