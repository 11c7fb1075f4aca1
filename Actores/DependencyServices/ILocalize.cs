/*
 * Reads the device's culture and applies a chosen culture to the app.
 */
using System.Globalization;

namespace Actores.DependencyServices
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
