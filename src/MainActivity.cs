/*
 * Hosts the Forms application and completes file picks started elsewhere. A picker sets
 * PickImageTaskCompletionSource and launches a chooser with PickImageId. OnActivityResult turns
 * the returned content URIs into Archivo records holding a MIME type, an open input stream and the
 * last path segment. It then completes the task with that list, or with null when the pick is
 * cancelled. Permission results go to the permissions plugin before the base handler runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Actores.Datos;
using Actores.DependencyServices;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Java.IO;
using Plugin.CurrentActivity;
using Rg.Plugins.Popup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Platform = Xamarin.Essentials.Platform;

namespace Actores.Droid
{
    [Activity(MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, Icon = "@drawable/icon", Theme = "@style/MyTheme", Label = "SISPLADE", Name = "com.pelrelor.sisplade_", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// This is the request code that ties a chooser result back to the pick handling below, so
        /// the picker must start its chooser with this value.
        /// </summary>
        public static readonly int PickImageId = 1000;

        /// <summary>
        /// The picker sets this before a pick and OnActivityResult completes it, so it must be
        /// non-null whenever a PickImageId result arrives.
        /// </summary>
        public TaskCompletionSource<List<Datos.Archivo>> PickImageTaskCompletionSource { set; get; }


        protected override void OnCreate(Bundle bundle)
        {
            // The layout resources are assigned before base.OnCreate so the AppCompat activity can
            // inflate them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);
            Platform.Init(this, bundle);
            Forms.Init(this, bundle);
            // The plugins are initialised with this activity before LoadApplication creates App.
            UserDialogs.Init(() => this);
            Popup.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            LoadApplication(new App());
            // A builder with no detections or penalties replaces the default VM policy, so no VM
            // checks stay active.
            StrictMode.VmPolicy.Builder builder = new StrictMode.VmPolicy.Builder();
            StrictMode.SetVmPolicy(builder.Build());
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent intent)
        {

            base.OnActivityResult(requestCode, resultCode, intent);
            if (requestCode == PickImageId)
            {
                if ((resultCode == Result.Ok) && (intent != null))
                {
                    
                    List<Datos.Archivo> FilesList = new List<Datos.Archivo>();

                    // ClipData carries a multi-file selection; otherwise the single URI is read
                    // from intent.Data.
                    ClipData MultipleFiles = intent.ClipData;
                    if(MultipleFiles != null)
                    {
                        for(int i = 0; i < MultipleFiles.ItemCount; i++)
                        {
                            ClipData.Item item = MultipleFiles.GetItemAt(i);
                            var uri = item.Uri;
                            var Path = uri.Path;

                            // RutaArchivo receives the MIME type, not a path. The input stream is
                            // opened here and not closed, so the receiver owns it.
                            Datos.Archivo NewFile = new Datos.Archivo
                            {
                                RutaArchivo = ContentResolver.GetType(uri),
                                ContenidoArchivo = ContentResolver.OpenInputStream(uri),
                                NombreArchivo = Path.Substring(Path.LastIndexOf('/') + 1),
                            };

                            FilesList.Add(NewFile);

                        }
                    }
                    else
                    {
                        var uri = intent.Data;
                        // NombreArchivo takes the text after the last '/', so a path of
                        // "/document/image:42" gives "image:42".
                        var Path = uri.Path;

                        Datos.Archivo NewFile = new Datos.Archivo
                        {
                            RutaArchivo = ContentResolver.GetType(uri),
                            ContenidoArchivo = ContentResolver.OpenInputStream(uri),
                            NombreArchivo = Path.Substring(Path.LastIndexOf('/') + 1),
                        };
                        FilesList.Add(NewFile);
                    }

                    PickImageTaskCompletionSource.SetResult(FilesList);
                }
                else
                {
                    // A cancelled pick or a missing intent completes the task with null rather
                    // than an empty list, so callers must check for null.
                    PickImageTaskCompletionSource.SetResult(null);
                }
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // The plugin must receive the result so its pending permission request can complete.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions,
                grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        }
    }
}
