/*
 * Downloads a PDF from a URL into external storage and then opens it in a PDF viewer app,
 * reporting progress and completion to subscribers through two events. It also reads text files
 * and checks whether they exist, both in the app's personal folder. The class is registered as the
 * Xamarin.Forms dependency for ISaveAndLoad.
 */
using System;
using System.IO;
using System.Net;
using Actores.Droid;
using Android.Content;
using Android.Net;
using Android.OS;
using Java.IO;
using Actores.DependencyServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Plugin.CurrentActivity;

[assembly: Dependency(typeof(SaveAndLoadImplementation))]
namespace Actores.Droid
{
    public class SaveAndLoadImplementation : ISaveAndLoad
    {


        #region "save"
        public async Task SaveTextAsync(string filename, string url)
        {

            var uri = new System.Uri(url);

            // Downloads are saved directly in the external storage root, not in the personal
            // folder that LoadTextAsync and FileExists use.
            var storagePath = Android.OS.Environment.ExternalStorageDirectory.Path;

            // The saved name is the last segment of the URL's path, for example "a.pdf".
            var pdfName = System.IO.Path.GetFileName(uri.AbsolutePath);

            var localPath = System.IO.Path.Combine(storagePath, pdfName);

            var webClient = new WebClient();
            webClient.DownloadFileAsync(uri, localPath);

            // Completion is reported before anything else, including for failed or cancelled
            // downloads, which then stop here without opening a viewer.
            webClient.DownloadFileCompleted += (s, e) =>
            {
                var completed = e.Error == null && !e.Cancelled;
                CompleteChanged?.Invoke(this, new CompleteDowloadEventArgs(completed));
                if (!completed) return;

                // The viewer is started on the main thread, with an intent asking for any app that
                // views PDFs, a new task, and read permission on the file URI.
                Device.BeginInvokeOnMainThread(delegate {

                    var file = new Java.IO.File(localPath);

                    Android.Net.Uri fileUri = Android.Net.Uri.FromFile(file);

                    Intent intent = new Intent();

                    intent.SetFlags(ActivityFlags.NewTask);

                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);

                    intent.SetAction(Intent.ActionView);

                    intent.SetDataAndType(fileUri, "application/pdf");

                    CrossCurrentActivity.Current.Activity.StartActivity(intent);
                });

            };
            webClient.DownloadProgressChanged += (_sender, _e) =>
            {
                double bytesIn = default(double);
                double totalBytes = default(double);
                double percentage = default(double);

                // A total of -1 means the size is unknown, so -1 is passed on in place of a
                // percentage; otherwise 250 of 1000 bytes gives 250 / 1000 * 100 = 25.
                if (_e.TotalBytesToReceive == -1)
                {
                    percentage = -1;
                }
                else
                {

                    bytesIn = _e.BytesReceived;
                    totalBytes = _e.TotalBytesToReceive;
                    percentage = bytesIn / totalBytes * 100;

                }

                ProgressChanged?.Invoke(this, new ProgressEventArgs(percentage));
            };

        }

        #endregion

        #region "Load"
        public async Task<string> LoadTextAsync(string filename)
        {
            var filePath = CreatePathToFile(filename);
            //Reading the file.
            using (StreamReader sr = System.IO.File.OpenText(filePath))
            {
                var text = await sr.ReadToEndAsync();

                return text;
            }
        }
        #endregion

        #region "Exists"
        public bool FileExists(string filename)
        {
            var filePath = CreatePathToFile(filename);
            return System.IO.File.Exists(filePath);
        }

        #endregion

        /// <summary>
        /// Loading and existence checks both build paths here, so they always look in the same
        /// folder.
        /// </summary>
        private string CreatePathToFile(string filename)
        {
            var documents = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            return System.IO.Path.Combine(documents, filename);
        }

        /// <summary>
        /// Both events are raised from WebClient callbacks set up in SaveTextAsync.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChanged;
        public event EventHandler<CompleteDowloadEventArgs> CompleteChanged;
    }
}
