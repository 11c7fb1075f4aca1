using Xamarin.Forms;

namespace Actores.CustomElements
{
    public class CustomPicker : Picker
    {
        // Percent of the native text size.
        public float FontSize_ { get; set; } = 100;

        public string PlaceholderColor { get; set; } = "#808080";
    }
}
