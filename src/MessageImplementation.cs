/*
 * Shows toast messages on the main activity. LongAlert uses the long duration, while ShortAlert
 * and MicroAlert both use the short one.
 */
using Actores.DependencyServices;
using Android.Widget;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Actores.Droid.MessageImplementation))]
namespace Actores.Droid
{
    public class MessageImplementation : IMessage
    {
        /// <summary>
        /// The cast gives null if Forms.Context is not a MainActivity.
        /// </summary>
        public void LongAlert(string message)
            => Toast.MakeText(Forms.Context as MainActivity, message, ToastLength.Long).Show();

        public void ShortAlert(string message)
            => Toast.MakeText(Forms.Context as MainActivity, message, ToastLength.Short).Show();

        public void MicroAlert(string message)
            => Toast.MakeText(Forms.Context as MainActivity, message, ToastLength.Short).Show();
    }
}
