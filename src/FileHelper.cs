/*
 * Resolves a file name to a full path inside the app's personal folder, and returns an empty
 * string if that fails.
 */
using System;
using Actores.DependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(Actores.Droid.FileHelper))]
namespace Actores.Droid
{
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            string fileLocalPath = "";
            try
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // Path.Combine returns filename unchanged when it is already an absolute path.
                fileLocalPath = System.IO.Path.Combine(path, filename);
            }catch(Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
            } 
            return fileLocalPath;
        }
    }
}
