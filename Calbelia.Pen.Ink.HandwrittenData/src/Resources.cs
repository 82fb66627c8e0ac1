/*
 * Maps activities and languages to localized display names and back, using one resource stack that
 * a static constructor builds from this assembly. The GetString overloads turn an enum value into
 * a name through Manager, and GetActivity and GetLanguage compare a name against the same resource
 * keys to recover the value, so the pairs round-trip for each value they both handle.
 */
using System.Reflection;

using Calbelia.Resources;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Gives access to the localized resources of this package.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Shared by every member; it is created once per process and is never replaced.
		/// </summary>
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>Releases the resources.</summary>
		public static void Close()
		{
			// Manager and Base keep returning this same disposed instance afterwards, since
			// nothing assigns m_stack again.
			m_stack.Dispose();
		}

		/// <summary>Gets the resource table.</summary>
		public static IResourceTable Manager
		{
			get { return m_stack; }
		}

		/// <summary>Gets the base resource table.</summary>
		public static IResourceTable Base
		{
			get { return m_stack.BaseTable; }
		}

		/// <summary>Returns the localized name of an activity.</summary>
		public static string GetString(ActivityType activity)
		{
			string text = string.Empty;
			// Matches only single named values: combined flags such as EMail|Note (6), All (1983),
			// Training, Settings, OpenPDF and OpenWebPage hit no case and return an empty string.
			switch (activity)
			{
				case ActivityType.Calendar:
					text = Manager.GetString("ActivityCalend");
					break;
				case ActivityType.Custom:
					text = Manager.GetString("ActivityCustom");
					break;
				case ActivityType.EMail:
					text = Manager.GetString("ActivityEMail");
					break;
				case ActivityType.None:
					text = Manager.GetString("ActivityNone");
					break;
				case ActivityType.Note:
					text = Manager.GetString("ActivityNote");
					break;
				case ActivityType.PostIt:
					text = Manager.GetString("ActivityPostIt");
					break;
				case ActivityType.ToDo:
					text = Manager.GetString("ActivityToDo");
					break;
				case ActivityType.Drawing:
					text = Manager.GetString("ActivityDrawing");
					break;
				case ActivityType.Form:
					text = Manager.GetString("ActivityForm");
					break;
			}
			return text;
		}

		/// <summary>Returns the activity corresponding to a localized name.</summary>
		public static ActivityType GetActivity(string localizedActivity)
		{
			ActivityType activity = ActivityType.None;
			// Checks are made in order and the first equal name wins, so if two keys share a
			// localized text the earlier activity is returned.
			if (localizedActivity == Manager.GetString("ActivityCalend"))
				activity = ActivityType.Calendar;
			else if (localizedActivity == Manager.GetString("ActivityCustom"))
				activity = ActivityType.Custom;
			else if (localizedActivity == Manager.GetString("ActivityEMail"))
				activity = ActivityType.EMail;
			else if (localizedActivity == Manager.GetString("ActivityNone"))
				activity = ActivityType.None;
			else if (localizedActivity == Manager.GetString("ActivityNote"))
				activity = ActivityType.Note;
			else if (localizedActivity == Manager.GetString("ActivityPostIt"))
				activity = ActivityType.PostIt;
			else if (localizedActivity == Manager.GetString("ActivityToDo"))
				activity = ActivityType.ToDo;
			else if (localizedActivity == Manager.GetString("ActivityDrawing"))
				activity = ActivityType.Drawing;
			else if (localizedActivity == Manager.GetString("ActivityForm"))
				activity = ActivityType.Form;
			// An unmatched or empty name returns None, the same result as the localized
			// "ActivityNone" text.
			return activity;
		}

		/// <summary>Returns the localized name of a language.</summary>
		public static string GetString(LanguageType language)
		{
			string text = string.Empty;
			// The aliases Undefined, NotSupportedOrUnknown and English share values with None and
			// EnglishUK, so they reach those cases; combined flags such as French|German (24)
			// return an empty string.
			switch (language)
			{
				case LanguageType.Dutch:
					text = Manager.GetString("Dutch");
					break;
				case LanguageType.EnglishUK:
					text = Manager.GetString("EnglishUK");
					break;
				case LanguageType.EnglishUS:
					text = Manager.GetString("EnglishUS");
					break;
				case LanguageType.French:
					text = Manager.GetString("French");
					break;
				case LanguageType.German:
					text = Manager.GetString("German");
					break;
				case LanguageType.Italian:
					text = Manager.GetString("Italian");
					break;
				case LanguageType.None:
					text = Manager.GetString("NoLanguage");
					break;
				case LanguageType.Portuguese:
					text = Manager.GetString("Portuguese");
					break;
				case LanguageType.Spanish:
					text = Manager.GetString("Spanish");
					break;
				case LanguageType.Swedish:
					text = Manager.GetString("Swedish");
					break;
				case LanguageType.Danish:
					text = Manager.GetString("Danish");
					break;
				case LanguageType.Norway:
					text = Manager.GetString("Norwegian");
					break;
				case LanguageType.All:
					text = Manager.GetString("AllLanguages");
					break;
			}
			return text;
		}

		/// <summary>Returns the language corresponding to a localized name.</summary>
		public static LanguageType GetLanguage(string localizedLanguage)
		{
			LanguageType language = LanguageType.None;
			// "AllLanguages" is tested first, so it is returned even if another key has the same
			// localized text.
			if (localizedLanguage == Manager.GetString("AllLanguages"))
				language = LanguageType.All;
			else if (localizedLanguage == Manager.GetString("Dutch"))
				language = LanguageType.Dutch;
			else if (localizedLanguage == Manager.GetString("EnglishUK"))
				language = LanguageType.EnglishUK;
			else if (localizedLanguage == Manager.GetString("EnglishUS"))
				language = LanguageType.EnglishUS;
			else if (localizedLanguage == Manager.GetString("French"))
				language = LanguageType.French;
			else if (localizedLanguage == Manager.GetString("German"))
				language = LanguageType.German;
			else if (localizedLanguage == Manager.GetString("Italian"))
				language = LanguageType.Italian;
			else if (localizedLanguage == Manager.GetString("NoLanguage"))
				language = LanguageType.None;
			else if (localizedLanguage == Manager.GetString("Portuguese"))
				language = LanguageType.Portuguese;
			else if (localizedLanguage == Manager.GetString("Spanish"))
				language = LanguageType.Spanish;
			else if (localizedLanguage == Manager.GetString("Swedish"))
				language = LanguageType.Swedish;
			else if (localizedLanguage == Manager.GetString("Danish"))
				language = LanguageType.Danish;
			else if (localizedLanguage == Manager.GetString("Norwegian"))
				language = LanguageType.Norway;
			// Any name that matches no key falls back to None, which cannot be told apart from the
			// "NoLanguage" text.
			return language;
		}
	}
}
