/*
 * Sets the thread cultures and maps the device's Android locale to a .NET CultureInfo. It rewrites
 * the Android tag in hyphen form and maps known mismatched codes. If .NET rejects the result, it
 * retries with the language code alone and finally uses English.
 */
using System.Globalization;
using Actores.DependencyServices;
using Actores.Droid;
using Actores.Helpers;
using Java.Util;

[assembly: Xamarin.Forms.Dependency(typeof(Localize))]
namespace Actores.Droid
{
	public class Localize : ILocalize
	{
		public void SetLocale(CultureInfo ci)
		{
			// Both cultures are set so that formatting and resource lookup follow the same
			// language.
			System.Threading.Thread.CurrentThread.CurrentCulture = ci;
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
		}

		public CultureInfo GetCurrentCultureInfo()
		{
			string netLanguage = "en";
			Locale androidLocale = Locale.Default;
			// For example, Android "in_ID" becomes "in-ID" and then "id-ID", which .NET
			// recognises.
			netLanguage = AndroidToDotnetLanguage(androidLocale.ToString().Replace("_", "-"));

			CultureInfo ci = null;
			try
			{
				ci = new CultureInfo(netLanguage);
			}
			catch (CultureNotFoundException)
			{
				try
				{
					// This second attempt uses only the language code, and only "gsw" is remapped,
					// to "de-CH".
					var fallback = ToDotnetFallbackLanguage(new PlatformCulture(netLanguage));
					ci = new CultureInfo(fallback);
				}
				catch (CultureNotFoundException)
				{
					ci = new CultureInfo("en");
				}
			}
			return ci;
		}

        string AndroidToDotnetLanguage(string androidLanguage)
		{
			var netLanguage = androidLanguage;
			switch (androidLanguage)
			{
                // Android reports Malay per country, and these tags are collapsed to the neutral
                // "ms".
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
					netLanguage = "ms";
					break;
                
                case "in-ID":
					netLanguage = "id-ID";
					break;
				case "gsw-CH":
					netLanguage = "de-CH";
					break;
			}
			return netLanguage;
		}

		string ToDotnetFallbackLanguage(PlatformCulture platCulture)
		{
			var netLanguage = platCulture.LanguageCode;
			switch (platCulture.LanguageCode)
			{
                case "gsw":
					netLanguage = "de-CH";
					break;
			}
			return netLanguage;
		}
	}
}
