/*
 * Checks that the custom renderers copy Forms properties onto the native widgets. Each test takes
 * the renderer that the launch registered for a view on the main page and inspects its Control.
 * The picker test also renders a fresh picker that is on no page, to see font scaling and a colour
 * that fails to parse.
 */
using Actores.CustomElements;
using Actores.Droid;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Actores.Tests
{
    public class RendererTests
    {
        [Fact]
        public void ProgressBarTakesTheBarsColourAndHeight()
        {
            var bar = Launched.Page<CustomProgressBar>();
            var control = ((CustomBarRenderer)Platform.GetRenderer(bar)).Control;
            // The first pass checks the colour set at launch, and the second that a change after
            // rendering still reaches both drawables.
            foreach (var colour in new[] { bar.Color, Xamarin.Forms.Color.Red })
            {
                bar.Color = colour;
                Assert.Equal((colour.ToAndroid(), PorterDuff.Mode.SrcIn), control.IndeterminateDrawable.ColorFilter);
                Assert.Equal((colour.ToAndroid(), PorterDuff.Mode.SrcIn), control.ProgressDrawable.ColorFilter);
                Assert.Equal((float)bar.BarHeight, control.ScaleY);
            }
        }

        [Fact]
        public void PickerGetsPaddingScaledTextAndHintColour()
        {
            var picker = Launched.Page<CustomPicker>();
            var control = ((CustomPickerRenderer)Platform.GetRenderer(picker)).Control;
            Assert.Equal(Color.ParseColor(picker.PlaceholderColor), control.HintTextColor);

            // A colour that doesn't parse is only logged.
            var unparsed = new CustomPicker { FontSize_ = 50, PlaceholderColor = "gris" };
            control = ((CustomPickerRenderer)Platform.CreateRendererWithContext(unparsed, Launched.Main)).Control;
            // The fresh picker gets a fixed 20-pixel padding and, at FontSize_ 50, half the
            // default text size: 28 pixels give 14.
            Assert.Equal((20, 20, 20, 20), (control.PaddingLeft, control.PaddingTop, control.PaddingRight, control.PaddingBottom));
            Assert.Equal(new EditText().TextSize / 2, control.TextSize);
            // Default means the hint colour was never set.
            Assert.Equal(default, control.HintTextColor);
        }

        [Fact]
        public void WebViewZoomsAndFitsThePage()
        {
            // Zoom controls work but stay hidden, and the page is zoomed out to fit the view's
            // width.
            var settings = ((CustomWebViewRenderer)Platform.GetRenderer(Launched.Page<Xamarin.Forms.WebView>())).Control.Settings;
            Assert.Equal((true, false, true, true), (settings.BuiltInZoomControls, settings.DisplayZoomControls, settings.LoadWithOverviewMode, settings.UseWideViewPort));
        }
    }
}
