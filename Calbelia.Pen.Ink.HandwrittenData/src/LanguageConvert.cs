/*
 * Converts between lowercase language codes, LanguageType values and localized language names
 * shown to the user. Each of the three static methods is a self-contained switch with no shared
 * state. Any input that matches no case falls through to a "none" result: LanguageType.None,
 * Constants.IsoLanguageCode.None, or the "NoLanguage" resource string.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Utility class for converting Language in and out ISO language notation and LanguageType.
    /// </summary>
    public class LanguageConvert
    {
        /// <summary>
        /// Converts <see cref="Iso639Code"/> to <see cref="LanguageType"/>.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns>The corresponding <see cref="LanguageType"/>.</returns>
        public static LanguageType FromIsoToLanguageType(string language)
        {
            LanguageType ret;
            // Lowercase only.
            switch (language)
            {
                // C# string switches compare exactly and case-sensitively, so "EN-US" or "fr-FR"
                // match no case and yield LanguageType.None; a null language also reaches the
                // default branch.
                case "en-uk":
                    ret = LanguageType.EnglishUK;
                    break;
                case "de":
                    ret = LanguageType.German;
                    break;
                // The bare code "en" is treated as US English. Because FromLanguageTypeToIso
                // returns "en-us" for EnglishUS, "en" does not round-trip to the same string.
                case "en-us":
                case "en":
                    ret = LanguageType.EnglishUS;
                    break;
                case "es":
                    ret = LanguageType.Spanish;
                    break;
                case "fr":
                    ret = LanguageType.French;
                    break;
                case "it":
                    ret = LanguageType.Italian;
                    break;
                case "sv":
                    ret = LanguageType.Swedish;
                    break;
                case "nl":
                    ret = LanguageType.Dutch;
                    break;
                // Unrecognized codes, including regional variants such as "de-at", map to None
                // rather than to their base language.
                default:
                    ret = LanguageType.None;
                    break;
            }
            return ret;
        }



        /// <summary>
        /// Converts <see cref="LanguageType"/> to <see cref="Iso639Code"/>.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns>The ISO notation.</returns>
        public static string FromLanguageTypeToIso(LanguageType language)
        {
            string ret;
            // This switch is the reverse of FromIsoToLanguageType for the eight languages it
            // names. Any other value, LanguageType.None included, takes the default branch.
            switch (language)
            {
                case LanguageType.EnglishUK:
                    ret = "en-uk";
                    break;
                case LanguageType.EnglishUS:
                    ret = "en-us";
                    break;
                case LanguageType.French:
                    ret = "fr";
                    break;
                case LanguageType.German:
                    ret = "de";
                    break;
                case LanguageType.Italian:
                    ret = "it";
                    break;
                case LanguageType.Spanish:
                    ret = "es";
                    break;
                case LanguageType.Swedish:
                    ret = "sv";
                    break;
                case LanguageType.Dutch:
                    ret = "nl";
                    break;
                default:
                    // This is the fallback for every enum value without an explicit case, so
                    // adding a language to LanguageType also needs a case here and in
                    // FromIsoToLanguageType.
                    ret = Constants.IsoLanguageCode.None;
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Converts the lanuage description found in the <see cref="Accelerator"/> to a
        /// human readable string.
        /// </summary>
        /// <param name="language">The description.</param>
        /// <returns>
        /// The human readable <see cref="LanguageType"/>. 
        /// </returns>
        public static string FromLanguageTypeToLocalizedString(LanguageType language)
        {
            string ret;
            // Each branch looks up a resource key spelled like the enum member, so the display
            // text follows the current UI culture of the resource manager.
            switch (language)
            {
                case LanguageType.EnglishUK:
                    ret = Resources.Manager.GetString("EnglishUK");
                    break;
                case LanguageType.EnglishUS:
                    ret = Resources.Manager.GetString("EnglishUS");
                    break;
                case LanguageType.French:
                    ret = Resources.Manager.GetString("French");
                    break;
                case LanguageType.German:
                    ret = Resources.Manager.GetString("German");
                    break;
                case LanguageType.Italian:
                    ret = Resources.Manager.GetString("Italian");
                    break;
                case LanguageType.Spanish:
                    ret = Resources.Manager.GetString("Spanish");
                    break;
                case LanguageType.Swedish:
                    ret = Resources.Manager.GetString("Swedish");
                    break;
                case LanguageType.Dutch:
                    ret = Resources.Manager.GetString("Dutch");
                    break;
                default:
                    // LanguageType.None and any enum value without its own case both show the same
                    // "NoLanguage" text.
                    ret = Resources.Manager.GetString("NoLanguage");
                    break;
            }

            return ret;
        }
    }
}
