/*
 * Keeps the part before the first hyphen: "es-MX" gives "es", and "es" stays "es".
 */
namespace Actores.Helpers
{
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            LanguageCode = platformCultureString.Split('-')[0];
        }

        public string LanguageCode { get; }
    }
}
