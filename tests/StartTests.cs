/*
 * Checks, in one xUnit test, that launching yields a MainActivity and an App, and custom renderers
 * for the picker, progress bar and web view.
 */
using Actores.CustomElements;
using Actores.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Actores.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchLoadsTheAppAndDrawsItsPage()
        {
            Assert.IsType<MainActivity>(Launched.Main);
            Assert.IsType<App>(Application.Current);
            // Platform.GetRenderer returns the renderer attached to each element, so these checks
            // fail if another renderer handles that control.
            Assert.IsType<CustomPickerRenderer>(Platform.GetRenderer(Launched.Page<CustomPicker>()));
            Assert.IsType<CustomBarRenderer>(Platform.GetRenderer(Launched.Page<CustomProgressBar>()));
            Assert.IsType<CustomWebViewRenderer>(Platform.GetRenderer(Launched.Page<WebView>()));
        }
    }
}
