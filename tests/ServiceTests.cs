/*
 * Exercises each platform service resolved through the dependency service, driving the launched
 * main activity through the emulator. Tests hand the activity results and permission answers, then
 * read what happened from the intents the emulator records, the last toast shown and files on
 * disk. Intents, toasts and Forms state are static and shared by all tests, so checks compare
 * against counts taken beforehand or look at the last entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Actores.DependencyServices;
using Actores.Droid;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Java.Util;
using Plugin.Permissions;
using Xunit;
using Uri = Android.Net.Uri;

namespace Actores.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void EncryptionRoundTripsAndRefusesNonBase64()
        {
            var encryption = Launched.Get<IEncryptionService>();
            foreach (var text in new[] { "SISPLADE", "Año de la acción" })
            {
                var cipher = encryption.Encrypt(text);
                Assert.NotEqual(text, cipher);
                Assert.Equal(text, encryption.Decrypt(cipher));
            }
            // Input that is not Base64 decrypts to an empty string instead of throwing.
            Assert.Equal("", encryption.Decrypt("not base64!"));
        }

        [Fact]
        public async Task SavedTextIsReadFromThePersonalFolder()
        {
            var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Launched.Get<IFileHelper>().GetLocalFilePath("sisplade-test.txt");
            // The helper and the loader both work in the personal folder, so a file written here
            // is the one FileExists and LoadTextAsync see.
            Assert.Equal(Path.Combine(personal, "sisplade-test.txt"), path);
            var storage = Launched.Get<ISaveAndLoad>();
            File.WriteAllText(path, "guardado");
            try
            {
                Assert.True(storage.FileExists("sisplade-test.txt"));
                Assert.Equal("guardado", await storage.LoadTextAsync("sisplade-test.txt"));
            }
            finally { File.Delete(path); }
            // Once the file is deleted it is reported missing, and loading it throws
            // FileNotFoundException.
            Assert.False(storage.FileExists("sisplade-test.txt"));
            await Assert.ThrowsAsync<FileNotFoundException>(() => storage.LoadTextAsync("sisplade-test.txt"));
        }

        /// <summary>
        /// Rows: a response with a length ends on 100 percent; a chunked one has no length, so
        /// progress reads -1; a 404 must report a failed completion.
        /// </summary>
        [Theory]
        [InlineData(false, 100, 200)]
        [InlineData(true, -1, 200)]
        [InlineData(false, 100, 404)]
        public async Task DownloadLandsInExternalStorageAndOpensTheViewer(bool chunked, double lastProgress, int status)
        {
            // Binds port 0 to get a free port from the system, then releases it for HttpListener,
            // which cannot choose a port itself.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            var body = Encoding.ASCII.GetBytes("%PDF-1.4 acta");
            // Serves one request in the background, with the row's status, chunking and the short
            // PDF body.
            _ = Task.Run(async () =>
            {
                var response = (await server.GetContextAsync()).Response;
                response.StatusCode = status;
                response.SendChunked = chunked;
                if (!chunked) response.ContentLength64 = body.Length;
                response.OutputStream.Write(body);
                response.Close();
            });
            var storage = Launched.Get<ISaveAndLoad>();
            var progress = new List<double>();
            var completed = new TaskCompletionSource<bool>();
            // Events can arrive on another thread, so additions are locked.
            storage.ProgressChanged += (s, e) => { lock (progress) progress.Add(e.Percentage); };
            // TrySetResult, because the service instance is shared and handlers added by earlier
            // rows stay subscribed and may fire again.
            storage.CompleteChanged += (s, e) => completed.TrySetResult(e.Completed);
            // Intents recorded before this point belong to other tests.
            var intents = Emulator.Intents.Count;
            // "acta" plus the URL's .pdf extension is the file expected in external storage.
            var path = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "acta.pdf");
            try
            {
                await storage.SaveTextAsync("acta", $"http://127.0.0.1:{port}/documentos/acta.pdf");
                // Completion is true only for status 200, and the 20-second limit keeps a stuck
                // download from stalling the run.
                Assert.Equal(status == 200, await completed.Task.WaitAsync(TimeSpan.FromSeconds(20)));
                // A failed download opens no viewer.
                if (status != 200) { Assert.Equal(intents, Emulator.Intents.Count); return; }
                // The viewer intent and the final progress value may come after completion, so the
                // test waits up to 5 seconds for both.
                Assert.True(SpinWait.SpinUntil(() => Emulator.Intents.Count > intents && progress.Contains(lastProgress), 5000));
                Assert.Equal(body, File.ReadAllBytes(path));
                var view = Emulator.Intents.Last();
                // An intent carrying a file uri is recorded only after the StrictMode check
                // passes, so this also shows the app replaced the default policy.
                Assert.Equal((Intent.ActionView, "application/pdf", path), (view.Action, view.Type, view.Data.Path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void CultureFollowsTheDeviceLocale()
        {
            var localize = Launched.Get<ILocalize>();
            var device = Locale.Default;
            try
            {
                // Each row pairs a Java locale with the expected .NET culture name: "in" becomes
                // "id-ID", "ms_MY" gives "ms", "gsw" gives "de-CH", and an unknown language gives
                // "en".
                foreach (var (language, country, culture) in new[] { ("en", "US", "en-US"), ("in", "ID", "id-ID"), ("ms", "MY", "ms"), ("gsw", "XX", "de-CH"), ("xx", "YY", "en") })
                {
                    Locale.Default = new Locale(language, country);
                    Assert.Equal(culture, localize.GetCurrentCultureInfo().Name);
                }
            }
            finally { Locale.Default = device; }
            var mexican = new CultureInfo("es-MX");
            localize.SetLocale(mexican);
            // SetLocale must set both the formatting culture and the UI culture.
            Assert.Equal((mexican, mexican), (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture));
        }

        [Fact]
        public void AlertsShowToasts()
        {
            var message = Launched.Get<IMessage>();
            // MicroAlert is expected to use the short duration, like ShortAlert.
            foreach (var (alert, text, length) in new (Action<string>, string, ToastLength)[] {
                (message.LongAlert, "largo", ToastLength.Long), (message.ShortAlert, "corto", ToastLength.Short), (message.MicroAlert, "micro", ToastLength.Short) })
            {
                alert(text);
                Assert.Equal((text, length), (Toast.LastShown.Text, Toast.LastShown.Duration));
            }
        }

        [Fact]
        public async Task PickedFilesComeBackAsArchivos()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            // Writes a file into the temporary folder and returns its file uri.
            Uri Saved(string name, string content)
            {
                File.WriteAllText(Path.Combine(folder, name), content);
                return Uri.FromFile(new Java.IO.File(Path.Combine(folder, name)));
            }
            var picker = Launched.Get<IPicturePicker>();
            try
            {
                // The task stays pending until a result is handed back, but the chooser intent is
                // recorded before the call returns, so it is the last one.
                var pick = picker.GetImageStreamAsync();
                var chooser = Emulator.Intents.Last();
                var target = (Intent)chooser.Extras[Intent.ExtraIntent];
                Assert.Equal((Intent.ActionChooser, "Selección de archivos"), (chooser.Action, chooser.Extras[Intent.ExtraTitle]));
                Assert.Equal(Intent.ActionGetContent, target.Action);
                Assert.Equal(new[] { "application/excel", "application/pdf", "image/jpeg", "image/png", "application/msword" }, target.Extras[Intent.ExtraMimeTypes]);
                Assert.Equal(true, target.Extras[Intent.ExtraAllowMultiple]);
                // Two files come back as clip data, as from a multiple selection; each is expected
                // with its name, its MIME type and its content.
                var two = new Intent { ClipData = new ClipData("archivos", null, new ClipData.Item(Saved("acta.pdf", "pdf"))) };
                two.ClipData.AddItem(new ClipData.Item(Saved("foto.jpg", "jpg")));
                Emulator.GiveResult(Launched.Main, MainActivity.PickImageId, Result.Ok, two);
                Assert.Equal(new[] { ("acta.pdf", "application/pdf", "pdf"), ("foto.jpg", "image/jpeg", "jpg") },
                    (await pick).Select(f => (f.NombreArchivo, f.RutaArchivo, new StreamReader(f.ContenidoArchivo).ReadToEnd())));

                // One file comes back as the intent's Data with a null type, yet its MIME type is
                // still expected.
                pick = picker.GetImageStreamAsync();
                var one = new Intent();
                one.SetDataAndType(Saved("informe.doc", "doc"), null);
                Emulator.GiveResult(Launched.Main, MainActivity.PickImageId, Result.Ok, one);
                Assert.Equal(("informe.doc", "application/msword"), (await pick).Select(f => (f.NombreArchivo, f.RutaArchivo)).Single());

                pick = picker.GetImageStreamAsync();
                // A cancelled pick with no data completes with null.
                Emulator.GiveResult(Launched.Main, MainActivity.PickImageId, Result.Canceled, null);
                Assert.Null(await pick);
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void PermissionResultsReachPluginPermissions()
        {
            // Permission answers given to the main activity are expected to reach the permissions
            // plug-in.
            Emulator.GivePermissions(Launched.Main, 1, new[] { "android.permission.CAMERA" }, new[] { Permission.Granted });
            Assert.Equal(Permission.Granted, PermissionsImplementation.Current.Results["android.permission.CAMERA"]);
        }
    }
}
