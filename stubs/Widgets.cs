// Stand-in for the Android widgets, drawables and colours that the renderers drive: they keep what they are given.
using System;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Graphics
{
    public readonly record struct Color(int Argb)
    {
        // #RRGGBB or #AARRGGBB.
        public static Color ParseColor(string colorString)
        {
            // Accepts only the hex forms; Android also takes a few colour names such as "red".
            if (colorString?.Length is 7 or 9 && colorString[0] == '#'
                && int.TryParse(colorString.AsSpan(1), NumberStyles.AllowHexSpecifier, null, out var argb))
                return new Color(colorString.Length == 7 ? argb | unchecked((int)0xFF000000) : argb);
            throw new ArgumentException("Unknown color: " + colorString);
        }
    }

    public static class PorterDuff
    {
        public enum Mode { SrcIn = 5 }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public (Color, PorterDuff.Mode)? ColorFilter { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = (color, mode);
    }
}

namespace Android.Views
{
    public class View
    {
        public float ScaleY { get; set; } = 1;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom) =>
            (PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) = (left, top, right, bottom);
    }
}

namespace Android.Widget
{
    public class ProgressBar : Views.View
    {
        public Drawable IndeterminateDrawable { get; } = new Drawable();
        public Drawable ProgressDrawable { get; } = new Drawable();
    }

    public class EditText : Views.View
    {
        // In pixels: 14 scaled units on the stand-in screen's density of 2.
        public float TextSize { get; private set; } = 28;
        /// <summary>
        /// The unit is ignored and the value kept as pixels; Android converts it by the unit first.
        /// </summary>
        public void SetTextSize(Util.ComplexUnitType unit, float value) => TextSize = value;
        public Color HintTextColor { get; private set; }

        public void SetHintTextColor(Color color) => HintTextColor = color;
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        public static Toast LastShown { get; private set; }
        public string Text { get; private set; }
        public ToastLength Duration { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text, Duration = duration };

        /// <summary>
        /// Shows at once and replaces LastShown; Android queues toasts and shows them one at a
        /// time.
        /// </summary>
        public void Show()
        {
            LastShown = this;
            Console.WriteLine($"toast ({Duration}): {Text}");
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0 }
}

namespace Android.Webkit
{
    public class WebView : Views.View
    {
        public WebSettings Settings { get; } = new WebSettings();
    }

    // Android's defaults.
    public class WebSettings
    {
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
    }
}
