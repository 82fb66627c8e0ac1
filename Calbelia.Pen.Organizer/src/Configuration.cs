/*
 * Exposes the organizer's saved settings as static properties, backed by two single-section
 * profiles: one for general organizer options and one for main window placement. The static
 * constructor calls Settings.Initialize before it creates both profiles for the current product,
 * so the first use of any member sets everything up. Each getter reads its entry with a
 * compile-time default, so a missing entry gives the default rather than failing. Each setter
 * writes straight back to the profile.
 */
namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using Calbelia.Diagnostics.Log;

	using Calbelia.Profile;

	using Calbelia.Pen;

	public class Configuration
	{
		[NonSerialized] private static Log Log = new Log();

		/// <summary>
		/// Nested constants follow the profile layout: section names, entry keys and the default
		/// for each key.
		/// </summary>
		private class Constants
		{
			public class Organizer
			{
				public const string Section = "Organizer";

				public class Entry
				{
					public const string UseMockSynchronizer = "UseMockSynchronizer";
					public const string AttachDebugger = "AttachDebugger";
				}

				public class Default
				{
					public const bool UseMockSynchronizer = false;
					public const bool AttachDebugger = false;
				}

				public class MainForm
				{
					/// <summary>
					/// A child section of Organizer, named with a backslash path separator.
					/// </summary>
					public const string Section = "Organizer\\MainForm";

					public class Entry
					{
						public const string State = "State";
						public const string X = "X";
						public const string Y = "Y";
						public const string Width = "Width";
						public const string Height = "Height";
					}

					public class Default
					{
						/// <summary>
						/// Stored as the enum's integer value, so the window opens maximized when
						/// nothing has been saved.
						/// </summary>
						public const int State = (int) FormWindowState.Maximized;
						public const int X = 0;
						public const int Y = 0;
						public const int Width = 200;
						public const int Height = 100;
					}
				}
			}
		}

		[NonSerialized] private static ISingleSectionProfile m_organizer;
		public static ISingleSectionProfile OrganizerProfile
		{
			get
			{
				return m_organizer;
			}
		}

		[NonSerialized] private static ISingleSectionProfile m_mainForm;
		public static ISingleSectionProfile MainFormProfile
		{
			get
			{
				return m_mainForm;
			}
		}

		static Configuration()
		{
			// Called first, before either profile is created.
			Settings.Initialize();

			m_organizer = new SingleSectionProfile( ProfileRepository.CurrentProduct,
				Configuration.Constants.Organizer.Section );

			m_mainForm = new SingleSectionProfile( ProfileRepository.CurrentProduct,
				Configuration.Constants.Organizer.MainForm.Section );
		}

		public static FormWindowState WindowState
		{
			set
			{
				// The enum is stored as an int and cast back in the getter; a stored integer with
				// no matching member comes back as an undefined FormWindowState rather than an
				// error.
				m_mainForm.SetValue( Constants.Organizer.MainForm.Entry.State, (int) value );
			}

			get
			{
				int value = m_mainForm.GetValue( Constants.Organizer.MainForm.Entry.State,
					Constants.Organizer.MainForm.Default.State );

				return (FormWindowState) value;
			}
		}

		public static Point Location
		{
			// Stored as two separate integer entries; with nothing saved, the getter returns (0,
			// 0).
			set
			{
				m_mainForm.SetValue( Constants.Organizer.MainForm.Entry.X, value.X );
				m_mainForm.SetValue( Constants.Organizer.MainForm.Entry.Y, value.Y );
			}

			get
			{
				int x = m_mainForm.GetValue( Constants.Organizer.MainForm.Entry.X,
					Constants.Organizer.MainForm.Default.X );

				int y = m_mainForm.GetValue( Constants.Organizer.MainForm.Entry.Y,
					Constants.Organizer.MainForm.Default.Y );

				return new Point( x, y );
			}
		}

		public static Size Size
		{
			set
			{
				m_mainForm.SetValue( Constants.Organizer.MainForm.Entry.Width, value.Width );
				m_mainForm.SetValue( Constants.Organizer.MainForm.Entry.Height, value.Height );
			}

			// With no saved entries this yields 200 by 100.
			get
			{
				int width = m_mainForm.GetValue( Constants.Organizer.MainForm.Entry.Width,
					Constants.Organizer.MainForm.Default.Width );

				int height = m_mainForm.GetValue( Constants.Organizer.MainForm.Entry.Height,
					Constants.Organizer.MainForm.Default.Height );

				return new Size( width, height );
			}
		}

		/// <summary>
		/// Reads false when the Organizer section has no such entry.
		/// </summary>
		public static bool UseMockSynchronizer
		{
			get
			{
				return m_organizer.GetValue( Constants.Organizer.Entry.UseMockSynchronizer,
					Constants.Organizer.Default.UseMockSynchronizer );
			}

			set
			{
				m_organizer.SetValue( Configuration.Constants.Organizer.Entry.UseMockSynchronizer,
					value );
			}
		}

		/// <summary>
		/// Same pattern as UseMockSynchronizer: a boolean entry in the Organizer section that
		/// defaults to false.
		/// </summary>
		public static bool AttachDebugger
		{
			get
			{
				return m_organizer.GetValue( Constants.Organizer.Entry.AttachDebugger,
					Constants.Organizer.Default.AttachDebugger );
			}

			set
			{
				m_organizer.SetValue( Configuration.Constants.Organizer.Entry.AttachDebugger,
					value );
			}
		}
	}
}
