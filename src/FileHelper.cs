using System;
using Actores.DependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(Actores.Droid.FileHelper))]
namespace Actores.Droid
{
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            string filelocalapth = "";
            try
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                filelocalapth = System.IO.Path.Combine(path, filename);
            }catch(Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
            } 
            return filelocalapth;
        }
    }
}
