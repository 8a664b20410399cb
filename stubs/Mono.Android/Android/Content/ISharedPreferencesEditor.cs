// Stand-in for the Android host (Mono.Android): android.content.SharedPreferences.Editor.
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();
    }
}
