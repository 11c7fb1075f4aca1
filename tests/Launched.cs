using System.Linq;
using Actores.Droid;
using Android;
using Xamarin.Forms;
using Xunit;

// Forms' state is static: the tests share the one launched app and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Actores.Tests
{
    static class Launched
    {
        // Launched as the example launches it.
        public static readonly MainActivity Main;

        static Launched()
        {
            Emulator.Launch(typeof(LauncherActivity));
            Main = (MainActivity)Forms.Context;
        }

        public static T Get<T>() where T : class => DependencyService.Get<T>();

        public static T Page<T>() => ((StackLayout)((ContentPage)Application.Current.MainPage).Content).Children.OfType<T>().Single();
    }
}
