/*
 * Declares an exception type that carries no data of its own, plus a static Configuration class
 * that reads the PenSettings section of the current product's profile. The static constructor
 * initializes Settings and then opens that one section. AttachDebugger reads and writes its single
 * entry there, passing false as the default value on each read.
 */
#region using
using System;
using Calbelia;
using Calbelia.Profile;
#endregion

namespace Calbelia.Pen.PenSettings
{
  #region RedirectionURLException.cs
  public class RedirectionURLException : Exception
	{
		public RedirectionURLException()
		{
		}
	}
  #endregion

  #region Configuration
  /// <summary>
	/// Represent the Configuration data for Pen Settings.
	/// </summary>
	public class Configuration
	{
		#region constants
    private class Constants
    {
      public const string Section = "PenSettings";

      public class Entry
      {
        public const string AttachDebugger = "AttachDebugger";
      }

      public class Default
      {
        public const bool AttachDebugger = false;
      }
    }
		#endregion

		#region private fields
    [NonSerialized]
    private static ISingleSectionProfile m_profile;
		#endregion

		#region ctors & dtor
		/// <summary>
		/// Runs once, before the first use of AttachDebugger.
		/// </summary>
		static Configuration()
		{
			Settings.Initialize();

			m_profile = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
		}
		#endregion

		#region public properties
		#region AttachDebugger
		public static bool AttachDebugger
		{
			get
			{
				return m_profile.GetValue(Constants.Entry.AttachDebugger, Constants.Default.AttachDebugger);
			}
			set
			{
				m_profile.SetValue(Constants.Entry.AttachDebugger, value);
			}
		}
		#endregion
		#endregion
	}
  #endregion
}
