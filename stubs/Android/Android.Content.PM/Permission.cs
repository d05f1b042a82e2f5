// Stand-in for Android.Content.PM.Permission (Mono.Android): the result of a permission check.
namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
    }
}
