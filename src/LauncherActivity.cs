/*
 * Launcher entry point that does nothing on creation but start the main activity.
 */
using Android.App;
using Android.OS;

namespace Actores.Droid
{
    [Activity(MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/MyTheme", Label = "SISPLADE")]
    public class LauncherActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Under the emulator the main activity is created before this call returns.
            StartActivity(typeof(MainActivity));
        }
    }
}
