/*
 * Replaces the Android renderer for every Forms WebView. Pages can be pinch-zoomed and are shown
 * zoomed out to their full width.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Actores.CustomElements;
using Actores.Droid;

[assembly: ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(CustomWebViewRenderer))]
namespace Actores.Droid
{
    public class CustomWebViewRenderer : WebViewRenderer
    {
        public CustomWebViewRenderer(Android.Content.Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            try
            {
                base.OnElementChanged(e);

                if (Control != null)
                {
                    // Turns on pinch zoom but hides the on-screen +/- zoom buttons.
                    Control.Settings.BuiltInZoomControls = true;
                    Control.Settings.DisplayZoomControls = false;
                    // Together with the wide viewport, this honours the page's viewport width and
                    // starts zoomed out so the whole width fits.
                    Control.Settings.LoadWithOverviewMode = true;
                    Control.Settings.UseWideViewPort = true;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
    }
}
