// Stand-in for the device: it launches activities, hands them results and keeps the intents they start.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android
{
    public static class Emulator
    {
        public static List<Intent> Intents { get; } = new List<Intent>();

        /// <summary>
        /// Runs only OnCreate, at once and with a null bundle; Android would go on to OnStart and
        /// OnResume.
        /// </summary>
        public static Activity Launch(Type activityType)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            Console.WriteLine($"launched {activityType}");
            activity.Create(null);
            return activity;
        }

        internal static void Started(Intent intent)
        {
            lock (Intents) Intents.Add(intent);
            Console.WriteLine($"started {intent}");
        }

        public static void GiveResult(Activity activity, int requestCode, Result resultCode, Intent data) =>
            activity.GiveResult(requestCode, resultCode, data);

        public static void GivePermissions(Activity activity, int requestCode, string[] permissions, Permission[] grantResults) =>
            activity.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }
}
