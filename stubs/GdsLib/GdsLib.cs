// Stand-in for the desktop-search host's interop library GdsLib (component registration, file
// notification, event factory and events): only the members Calbelia.Pen.Gds's Indexer calls, and the host's event
// factory that hands events to the index. It records what it is given under the temp folder, in
// GdsStandIn/: <component>.registration.txt for each registered component (its attributes and file
// extensions; removed by UnregisterComponent) and index.txt, one block per event sent
// ("Event <component> <schema>", then "<name>: <value>" lines, then an empty line).
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace GdsLib
{
	/// <summary>Where the stand-in records registrations and indexed events.</summary>
	public sealed class Store
	{
		private static readonly object s_lock = new object();

		private Store()
		{
		}

		public static string Folder
		{
			get { return Path.Combine(Path.GetTempPath(), "GdsStandIn"); }
		}

		public static string IndexFile
		{
			get { return Path.Combine(Folder, "index.txt"); }
		}

		public static string RegistrationFile(string component)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				component = component.Replace(c, '_');
			}
			return Path.Combine(Folder, component + ".registration.txt");
		}

		internal static void Append(string path, string text)
		{
			lock (s_lock)
			{
				Directory.CreateDirectory(Folder);
				File.AppendAllText(path, text);
			}
		}
	}

	/// <summary>The notification a file indexer receives for each file of its extensions.</summary>
	public interface DGoogleDesktopSearchFileNotify
	{
		void HandleFile(string full_path_to_file, object event_factory);
	}

	/// <summary>A registered component; it names the file extensions it indexes.</summary>
	public interface IGoogleDesktopSearchComponentRegistration
	{
		void RegisterExtension(string extension);
	}

	/// <summary>Creates the events a component fills and sends.</summary>
	public interface IGoogleDesktopSearchEventFactory
	{
		object CreateEvent(string component_guid, string schema_name);
	}

	/// <summary>One item for the index: named properties, then Send.</summary>
	public interface IGoogleDesktopSearchEvent
	{
		void AddProperty(string property_name, object property_value);
		void Send(int event_flags);
	}

	/// <summary>Registers and unregisters components with the host.</summary>
	public class GoogleDesktopSearchRegisterClass
	{
		/// <summary>Records the component with its attributes (name, value pairs).</summary>
		public IGoogleDesktopSearchComponentRegistration RegisterComponent(string component_guid_or_progid, object component_description)
		{
			object[] pairs = (object[])component_description;
			if (pairs.Length % 2 != 0)
			{
				throw new ArgumentException("The component description holds name and value pairs.", "component_description");
			}
			string path = Store.RegistrationFile(component_guid_or_progid);
			File.Delete(path);
			StringBuilder text = new StringBuilder();
			text.Append("Component: ").Append(component_guid_or_progid).Append(Environment.NewLine);
			for (int i = 0; i < pairs.Length; i += 2)
			{
				text.Append(pairs[i]).Append(": ").Append(pairs[i + 1]).Append(Environment.NewLine);
			}
			Store.Append(path, text.ToString());
			return new ComponentRegistration(path);
		}

		public void UnregisterComponent(string component_guid_or_progid)
		{
			File.Delete(Store.RegistrationFile(component_guid_or_progid));
		}

		private class ComponentRegistration : IGoogleDesktopSearchComponentRegistration
		{
			private readonly string m_path;

			public ComponentRegistration(string path)
			{
				m_path = path;
			}

			public void RegisterExtension(string extension)
			{
				Store.Append(m_path, "Extension: " + extension + Environment.NewLine);
			}
		}
	}

	/// <summary>The host's event factory, given to a component's HandleFile.</summary>
	public class GoogleDesktopSearchEventFactory : IGoogleDesktopSearchEventFactory
	{
		public object CreateEvent(string component_guid, string schema_name)
		{
			return new Event(component_guid, schema_name);
		}

		private class Event : IGoogleDesktopSearchEvent
		{
			private readonly StringBuilder m_text = new StringBuilder();
			private bool m_sent;

			public Event(string component, string schema)
			{
				m_text.Append("Event ").Append(component).Append(' ').Append(schema).Append(Environment.NewLine);
			}

			public void AddProperty(string property_name, object property_value)
			{
				if (m_sent)
				{
					throw new InvalidOperationException("The event has been sent.");
				}
				m_text.Append(property_name).Append(": ")
					.Append(Convert.ToString(property_value, CultureInfo.InvariantCulture)).Append(Environment.NewLine);
			}

			public void Send(int event_flags)
			{
				if (m_sent)
				{
					throw new InvalidOperationException("The event has been sent.");
				}
				m_sent = true;
				Store.Append(Store.IndexFile, m_text.ToString() + Environment.NewLine);
			}
		}
	}
}
