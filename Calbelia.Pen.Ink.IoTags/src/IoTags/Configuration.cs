using Calbelia.Profile;

namespace Calbelia.Pen.Ink.IoTags
{
	/// <summary>
	/// Configuration handler.
	/// </summary>
	public class Configuration
	{
		/// <summary>
		/// Setting names and defaults live together so a missing profile entry falls back to the
		/// same value the enums call the original behaviour.
		/// </summary>
		private class Constants
		{
			public const string Section = "IoTags";

			public class Default
			{
				public const int						TagStyle							= (int) TagStyleType.CircleIsAfter;
				public const int						MarkerStyle						    = (int) MarkerStyleType.VerticalStroke;
				public const int						HeaderZone							= (int)	HeaderZoneType.RightSideOfTag;
				public const int						BodyZone							= (int) BodyZoneType.RightSideOfMarker;
				public const int						VerticalMarkerMinHeight				= 30;
				/// <summary>
				/// Default ratio kept beside the minimum height; both are read only through the
				/// profile and may be overridden per user.
				/// </summary>
				public const int						VerticalMarkerMinFactor				= 4;
				public const bool						SearchFieldSeparatorInAllCandidates	= true;
				/// <summary>
				/// A null default means an unset entry yields null, so callers of TagConfiguration
				/// must handle a missing configuration.
				/// </summary>
				public const TagConfiguration			TagConfiguration					= null;
			}
			public class Entry
			{
				public const string						TagStyle							= "TagStyle";
				public const string						MarkerStyle							= "MarkerStyle";
				public const string						HeaderZone							= "HeaderZone";
				public const string						BodyZone							= "BodyZone";
				public const string						VerticalMarkerMinHeight				= "VerticalMarkerMinHeight";
				public const string						VerticalMarkerMinFactor				= "VerticalMarkerMinFactor";
				public const string						SearchFieldSeparatorInAllCandidates = "SearchFieldSeparatorInAllCandidates";
				public const string						TagConfiguration					= "TagConfiguration";
			}
		}

		// Posible values of "TagStyle" setting.
		public enum TagStyleType
		{
			CircleIsAfter						= 0,	// The original tag orientation. The circle on the left side of parameters.
			CircleIsBefore						= 1,    // The inverted tag orientation. The circle on the right side of parameters.
			BothWays							= 2		// Accepts both tags communities in the same page.
		} // enum

		// Posible values of "MarkerStyle" setting.
		public enum MarkerStyleType
		{
			/// <summary>
			/// Values are single bits so several marker styles can be enabled at once by OR-ing
			/// them; keep new members powers of two.
			/// </summary>
			VerticalStroke						= 0x0000001,	// Displays vertical lines as a marker (original).
			EndTag								= 0x0000002,	// Displays end tag as a marker (original).
			SurroundingStroke					= 0x0000004,	// Displays surroundings strokes as a marker (original).
		} // enum

		// Posible values of "BodyZone" setting.
		public enum BodyZoneType
		{
			RightSideOfMarker					= 0,	// The original tag orientation. Body only on the right side of a marker.
			LeftSideOfMarker					= 1,	// Body only on the default side of a marker (inverted tag orientation).
			BothSideOfMarker					= 2,	// In both sides.
		} // enum

		// Posible values of "HeaderZone" setting.
		public enum HeaderZoneType
		{
			RightSideOfTag						= 0,	// The original tag orientation. Header only on the right side anchor point.
			LeftSideOfTag						= 1,	// Header only on the default side of tag anchor point (inverted tag orientation).
			BothSideOfTag						= 2		// In both sides.
		} // enum

		private static ISingleSectionProfile	m_profile;

		/// <summary>
		/// Settings must be initialized before the profile is opened, otherwise the section would
		/// be bound to an uninitialised product.
		/// </summary>
		static Configuration()
		{
			Settings.Initialize();
			m_profile = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
		}
		public static TagStyleType TagStyle
		{
			get
			{
				return (TagStyleType) m_profile.GetValue(Constants.Entry.TagStyle, Constants.Default.TagStyle);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.TagStyle, (int) value);
			}
		}
		public static MarkerStyleType MarkerStyle
		{
			get
			{
				// A stored value of 0 has no matching flag, so every marker style reads as
				// disallowed until a non-zero value is saved.
				return (MarkerStyleType) m_profile.GetValue(Constants.Entry.MarkerStyle, Constants.Default.MarkerStyle);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.MarkerStyle, (int) value);
			}
		}
		public static bool VerticalMarkerAllowed
		{
			get
			{
                // Tests one bit only, so this stays true whatever other marker styles are combined
                // with it.
                return (MarkerStyle & MarkerStyleType.VerticalStroke) != 0;
			}
		}
		public static bool EndMarkerAllowed
		{
			get
			{
                return (MarkerStyle & MarkerStyleType.EndTag) != 0;
			}
		}
		public static bool SurroundingMarkerAllowed
		{
			get
			{
 				return (MarkerStyle & MarkerStyleType.SurroundingStroke) != 0;
			}
		}         

		public static HeaderZoneType HeaderZone
		{
			get
			{
				return (HeaderZoneType) m_profile.GetValue(Constants.Entry.HeaderZone, Constants.Default.HeaderZone);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.HeaderZone, (int) value);
			}
		}
		public static BodyZoneType BodyZone
		{
			get
			{
				return (BodyZoneType) m_profile.GetValue(Constants.Entry.BodyZone, Constants.Default.BodyZone);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.BodyZone, (int) value);
			}
		}
  
		public static int VerticalMarkerMinHeight
		{
			get
			{
				return m_profile.GetValue(Constants.Entry.VerticalMarkerMinHeight, Constants.Default.VerticalMarkerMinHeight);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.VerticalMarkerMinHeight, value);
			}
		}
		public static int VerticalMarkerMinFactor
		{
			get
			{
				return m_profile.GetValue(Constants.Entry.VerticalMarkerMinFactor, Constants.Default.VerticalMarkerMinFactor);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.VerticalMarkerMinFactor, value);
			}
		}

		public static bool SearchFieldSeparatorInAllCandidates
		{
			get
			{
				return m_profile.GetValue(Constants.Entry.SearchFieldSeparatorInAllCandidates, Constants.Default.SearchFieldSeparatorInAllCandidates);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.SearchFieldSeparatorInAllCandidates, value);
			}
		}

		/// <summary>
		/// Get or set the TagConfiguration object.
		/// Should be/is set by the TagManager.
		/// </summary>
		public static TagConfiguration TagConfiguration
		{
			get
			{
				// The stored object is cast without a type check; a profile entry of another type
				// throws InvalidCastException here.
				return (TagConfiguration) m_profile.GetObject(Constants.Entry.TagConfiguration, Constants.Default.TagConfiguration);
			}
			set
			{
				// Storing null writes an empty entry, after which the getter returns the null
				// default.
				m_profile.SetObject(Constants.Entry.TagConfiguration, value);
			}
		}
	} // class Configuration
} // namespace Calbelia.Pen.Ink.IoTags
