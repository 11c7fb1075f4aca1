/*
 * Builds the main page as one content page whose stack holds a custom picker, a custom progress
 * bar and a web view.
 */
using Actores.CustomElements;
using Actores.Droid;
using Xamarin.Forms;

namespace Actores
{
    public class App : Application
    {
        public App()
        {
            MainPage = new ContentPage
            {
                Content = new StackLayout { Children = { new CustomPicker(), new CustomProgressBar(), new WebView() } }
            };
        }
    }
}
