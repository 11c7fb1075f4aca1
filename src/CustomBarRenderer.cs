/*
 * Android renderer for the custom progress bar. When a bar is attached, and again when its bar
 * colour property changes, it tints the native bar's indeterminate and progress drawables with the
 * element's Color and stretches the bar vertically by BarHeight. Each step catches exceptions and
 * only writes them to debug output.
 */
using System;
using System.ComponentModel;
using Actores.Droid;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomProgressBar), typeof(CustomBarRenderer))]
namespace Actores.Droid
{
    public class CustomBarRenderer:ProgressBarRenderer
	{
        public CustomBarRenderer(Context context):base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
		{
			try
			{
				base.OnElementChanged(e);

				// Skips the update when the element is being detached, because there is nothing
				// left to tint.
				if (e.NewElement == null) return;
				if (Control != null)
				{
					UpdateBarColor();
				}
			}
			catch (Exception ex)
			{
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				base.OnElementPropertyChanged(sender, e);
				if (e.PropertyName == CustomProgressBar.BarColorProperty.PropertyName)
				{
					UpdateBarColor();
				}
			}
			catch (Exception ex)
			{
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
		}

		void UpdateBarColor()
		{
			try
			{
				var customProgressBar = Element as CustomProgressBar;
				// SrcIn keeps the drawable's shape and alpha but replaces its colour with the
				// tint.
				Control.IndeterminateDrawable.SetColorFilter(customProgressBar.Color.ToAndroid(), Android.Graphics.PorterDuff.Mode.SrcIn);
				Control.ProgressDrawable.SetColorFilter(customProgressBar.Color.ToAndroid(), Android.Graphics.PorterDuff.Mode.SrcIn);
				// ScaleY scales only the drawn height, so a BarHeight of 3 draws the bar three
				// times as tall while its layout size stays the same.
				Control.ScaleY = (float)customProgressBar.BarHeight;

			}
			catch (Exception ex)
			{
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
		}
	}
}
