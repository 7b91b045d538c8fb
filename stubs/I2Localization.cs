// Stands in for the I2 Localization plug-in: the current language, taken from the system's UI culture.
using System.Globalization;

namespace I2.Loc {
	public static class LocalizationManager {
		static string language;

		public static string CurrentLanguage {
			get {
				if (language == null)
					language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "vi" ? "Vietnamese" : "English (United States)";
				return language;
			}
			set { language = value; }
		}
	}
}
