// Stand-ins for the plug-ins that NuGet does not serve for this platform: they take their Init calls and keep
// what the app hands them.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static void Init(Func<Activity> topActivityFactory) { }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle) { }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle) { }
    }
}

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }

        /// <summary>
        /// Only stores the activity; the real plug-in also tracks later activities.
        /// </summary>
        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public Dictionary<string, Permission> Results { get; } = new Dictionary<string, Permission>();

        /// <summary>
        /// Only records results; the real plug-in also completes pending requests.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            for (var i = 0; i < permissions.Length; i++)
                Results[permissions[i]] = grantResults[i];
        }
    }
}
