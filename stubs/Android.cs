// Stand-in for Android's API (Mono.Android): activities, intents, files and the settings the app reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        internal void Create(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void GiveResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>
        /// Creates and runs the activity at once on the caller's thread, unlike Android, which
        /// queues the launch and creates the activity later.
        /// </summary>
        public void StartActivity(Type activityType) => Emulator.Launch(activityType);

        public void StartActivity(Intent intent) => StartActivityForResult(intent, -1);

        /// <summary>
        /// Only checks and records the intent: nothing is launched, and no result comes back unless
        /// a test hands one in.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            StrictMode.Check(intent);
            Emulator.Started(intent);
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public ContentResolver ContentResolver { get; } = new ContentResolver();
    }

    public class ContentResolver
    {
        /// <summary>
        /// Chooses the type by file extension, unlike Android, where the type comes from the uri's
        /// content provider.
        /// </summary>
        public string GetType(Net.Uri uri) => Path.GetExtension(uri.Path).ToLowerInvariant() switch
        {
            ".pdf" => "application/pdf",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".png" => "image/png",
            ".doc" => "application/msword",
            ".xls" => "application/excel",
            _ => null,
        };

        public Stream OpenInputStream(Net.Uri uri) => File.OpenRead(uri.Path);
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 0x1, NewTask = 0x10000000 }

    public class Intent
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public string Action { get; private set; }
        public string Type { get; private set; }
        public Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public ClipData ClipData { get; set; }
        public Bundle Extras { get; } = new Bundle();

        public void SetAction(string action) => Action = action;

        public void SetType(string type) => Type = type;

        public void SetFlags(ActivityFlags flags) => Flags = flags;

        public void AddFlags(ActivityFlags flags) => Flags |= flags;

        public void SetDataAndType(Net.Uri data, string type) => (Data, Type) = (data, type);

        public void PutExtra(string name, object value) => Extras[name] = value;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent { Action = ActionChooser };
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString() => $"{Action} type={Type} data={Data} flags={Flags}" +
            string.Concat(Extras.Select(e => $" {e.Key}={(e.Value is string[] a ? string.Join(",", a) : e.Value)}"));
    }

    public class ClipData
    {
        readonly List<Item> items = new List<Item>();

        /// <summary>
        /// The label and MIME types are dropped here, while Android keeps them in the clip's
        /// description.
        /// </summary>
        public ClipData(string label, string[] mimeTypes, Item item) => items.Add(item);

        public void AddItem(Item item) => items.Add(item);

        public int ItemCount => items.Count;

        public Item GetItemAt(int index) => items[index];

        public class Item
        {
            public Item(Net.Uri uri) => Uri = uri;

            public Net.Uri Uri { get; }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum ScreenOrientation { Portrait = 1 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Net
{
    public class Uri
    {
        Uri(string path) => Path = path;

        public string Path { get; }

        public static Uri FromFile(Java.IO.File file) => new Uri(System.IO.Path.GetFullPath(file.Path));

        public override string ToString() => "file://" + Path;
    }
}

namespace Android.OS
{
    public class Bundle : Dictionary<string, object> { }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(Directory.CreateDirectory(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE")
                ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdcard")).FullName);
    }

    public class FileUriExposedException : Exception
    {
        public FileUriExposedException(string message) : base(message) { }
    }

    public static class StrictMode
    {
        // As on Android 7 and later: until the app sets its own policy, a file:// uri may not leave it.
        static VmPolicy vmPolicy = new VmPolicy { DeathOnFileUriExposure = true };

        public static void SetVmPolicy(VmPolicy policy) => vmPolicy = policy;

        internal static void Check(Intent intent)
        {
            // Only Data is checked; Android also checks the uris in the clip data.
            if (vmPolicy.DeathOnFileUriExposure && intent.Data != null)
                throw new FileUriExposedException($"{intent.Data} exposed beyond app through Intent.getData()");
        }

        public class VmPolicy
        {
            internal bool DeathOnFileUriExposure;

            public class Builder
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing here.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => Path = path;

        public string Path { get; }
    }
}

namespace Java.Util
{
    public class Locale
    {
        readonly string name;

        Locale(string name) => this.name = name;

        public Locale(string language, string country) : this(language + "_" + country) { }

        // From LANG: es_MX.UTF-8 gives es_MX.
        public static Locale Default { get; set; } = new Locale((System.Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0]);

        public override string ToString() => name;
    }
}
