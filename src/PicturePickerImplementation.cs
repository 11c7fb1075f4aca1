/*
 * Opens a system chooser for Excel, PDF, JPEG, PNG and Word files with multiple selection allowed.
 * It returns a task that MainActivity completes when the chooser returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Actores.DependencyServices;
using Android.App;
using Android.Content;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Actores.Droid.PicturePickerImplementation))]
namespace Actores.Droid
{
    public class PicturePickerImplementation : IPicturePicker
    {
        public Task<List<Datos.Archivo>> GetImageStreamAsync()
        {

            Intent intent = new Intent();
            intent.SetType("*/*");
            string[] mimeTypes = new string[] { "application/excel", "application/pdf", "image/jpeg", "image/png", "application/msword" };
            intent.PutExtra(Intent.ExtraMimeTypes, mimeTypes);
            intent.PutExtra(Intent.ExtraAllowMultiple, true);
            intent.SetAction(Intent.ActionGetContent);

            var mainActivity = Forms.Context as MainActivity;
            // The chooser must use MainActivity.PickImageId, or OnActivityResult will ignore the
            // result.
            mainActivity.StartActivityForResult(Intent.CreateChooser(intent, "Selección de archivos"), MainActivity.PickImageId);
            // The completion source is created after the chooser starts. It must exist before
            // OnActivityResult reads it, and each call replaces any earlier pending source.
            mainActivity.PickImageTaskCompletionSource = new TaskCompletionSource<List<Datos.Archivo>>();
            return mainActivity.PickImageTaskCompletionSource.Task;
        }

    }
}
