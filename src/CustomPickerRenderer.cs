/*
 * Android renderer for the custom picker. It pads the native text field by 20 pixels on each side,
 * scales its text size by FontSize_ read as a percentage, and sets the placeholder colour from a
 * colour string.
 */
using System;
using Actores.CustomElements;
using Actores.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
namespace Actores.Droid
{
    public class CustomPickerRenderer : PickerRenderer
    {
        public CustomPickerRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            try
            {
                base.OnElementChanged(e);

                Control?.SetPadding(20, 20, 20, 20);

                if (e.NewElement != null)
                {
                    var customPicker = e.NewElement as CustomPicker;
                    // FontSize_ is a percentage of the native size: a 48 px default with FontSize_
                    // 75 gives 48 × 0.75 = 36 px, applied in raw pixels.
                    Control.SetTextSize(Android.Util.ComplexUnitType.Px, Control.TextSize * (customPicker.FontSize_ * 0.01f));
                    // An unparsable colour string throws here, and the exception only goes to
                    // debug output.
                    Control.SetHintTextColor(Android.Graphics.Color.ParseColor(customPicker.PlaceholderColor));
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
    }
}
