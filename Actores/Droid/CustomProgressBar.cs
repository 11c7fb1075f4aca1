/*
 * Progress bar adding a bindable colour and a plain height, which the renderer tests expect on the
 * native bar's drawables and vertical scale.
 */
using Xamarin.Forms;

namespace Actores.Droid
{
    public class CustomProgressBar : ProgressBar
    {
        public static readonly BindableProperty BarColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(CustomProgressBar));

        public Color Color
        {
            get => (Color)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }

        public double BarHeight { get; set; }
    }
}
