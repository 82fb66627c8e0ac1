using System.Collections;
using System.IO;
using Microsoft.Win32;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.OS;

namespace Calbelia.Mail
{
	/// <summary>
	/// Provides static methods for dealing with mail clients found on the system
	/// </summary>
	public class MailHelper
	{
		#region Constants
		/// <summary>
		/// Values used only in this class
		/// </summary>
		private class Constants
		{
			/// <summary>
			/// The trailing backslash lets a client's subkey name be appended directly, as in
			/// GetClient.
			/// </summary>
			public const string MailClientsKeyPath = @"SOFTWARE\Clients\Mail\";
			public const string DefaultMailPath	= @"SOFTWARE\Clients\Mail\";
			public const string DllPathValueName = @"DLLPath";
			public const string AolKeyPath =  @"SOFTWARE\Clients\Mail\AOL\shell\open\command\";
			public const string AolLibraryName = @"MIPMAPI.DLL";
			/// <summary>
			/// Compared exactly and case-sensitively against the subkey name.
			/// </summary>
			public const string AolKeyName = "AOL"; // omitted on purpose c.f. difference with key name and common name
		}
		#endregion Constants

		#region Methods
		/// <summary>
		/// Set or get default mail client name in system
		/// Specify mail client's registry name
		/// </summary>
		public static string DefaultClientName
		{
			// Reads the unnamed default value of the HKLM mail clients key. Returns an empty
			// string when that key or its value is absent.
			get
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.MailClientsKeyPath);

				using (key)
				{
					return key != null ? (string) key.GetValue(string.Empty, string.Empty) : string.Empty;
				}
			}
			// Opens the key writable, so this needs write access to HKLM, and the key must already
			// exist.
			set
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.MailClientsKeyPath, true);

				using(key)
				{
					key.SetValue(string.Empty, value);
				}
			}
		}

		/// <summary>
		/// Get default mail client found in system
		/// </summary>
		/// <returns></returns>
		public static IMailClient DefaultClient
		{
			get
			{
				string name = DefaultClientName;

				// Null when no default client name is set.
				return name.Length > 0 ? GetClient(name) : null;					
			}
		}

		/// <summary>
		/// Get read only access to a mail client info
		/// Specify mail client's registry name
		/// </summary>
		/// <param name="name">mail client name</param>
		/// <returns>IMailClient instance</returns>
		public static IMailClient	GetClient(string name)
		{
			// Used as a subkey name under the HKLM mail clients key.
			Require.IsNotEmpty(name, "name");

			string dllPath, caption;
			string clientKeyPath = Constants.MailClientsKeyPath + name + @"\";

			using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(clientKeyPath))
			{
				// Null when there is no subkey for this client.
				if(subKey == null)
				{
					return null;
				}

				if (name != Constants.AolKeyName)
				{
					// A missing DLLPath value gives an empty string, which MapiClients treats as
					// no MAPI support.
					dllPath = (string)subKey.GetValue(Constants.DllPathValueName, string.Empty);
				}
				else
				{
					// special AOL handling
					using (RegistryKey aolKey = Registry.LocalMachine.OpenSubKey(Constants.AolKeyPath))
					{
						// AOL's DLL is looked for beside the program in its open command. A
						// default value of dir\app.exe gives dir\MIPMAPI.DLL.
						dllPath = (string)aolKey.GetValue(string.Empty, string.Empty);
					}
					if (dllPath.Length > 0) 
					{
						dllPath = Path.GetDirectoryName(dllPath);
						if (dllPath.Length > 0)
						{
							dllPath	= Path.Combine(dllPath, Constants.AolLibraryName);
							// The path is kept only if the DLL file is actually there; otherwise
							// it stays empty.
							dllPath	= File.Exists(dllPath) ? dllPath : string.Empty;
						}
					}
				}
				caption = (string)subKey.GetValue(string.Empty, name);
			}

			return new MailClient(name, dllPath, caption);
		}

		/// <summary>
		/// Get read only access to the system MAPI client mail clients
		/// </summary>
		/// <returns>IMailClient instances array</returns>
		/// <exception cref="System.Security.SecurityException">if user doesn't have read rights on registry key</exception>
		public static IMailClient []MapiClients
		{
			// Keeps only clients with a non-empty DLL path, in the order the registry lists the
			// subkeys.
			get
			{
				string [] subKeyNames = new string[]{};

				using (RegistryKey  subKey = Registry.LocalMachine.OpenSubKey(Constants.MailClientsKeyPath))
				{
					if(subKey != null)
					{
						subKeyNames = subKey.GetSubKeyNames();
					}
				}

				ArrayList clients	= new ArrayList(subKeyNames.Length);	
				
				foreach (string subKeyName in subKeyNames)
				{
					IMailClient client = GetClient(subKeyName);
					if(client.DllPath.Length > 0)
						clients.Add(client);
				}
				return (IMailClient[])clients.ToArray(typeof(IMailClient));
			}
		}

		/// <summary>
		/// Get read only access to all system mail clients
		/// </summary>
		/// <returns>IMailClient instances array</returns>
		/// <exception cref="System.Security.SecurityException">if user doesn't have read rights on registry key</exception>
		public static IMailClient []Clients
		{
			// Returns one entry per subkey, including clients without a DLL path. Gives an empty
			// array when the key is absent.
			get
			{
				string [] subKeyNames = new string[]{};

				using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(Constants.MailClientsKeyPath))
				{
					if(subKey != null)
					{
						subKeyNames = subKey.GetSubKeyNames();
					}
				}

				IMailClient[] clients = new IMailClient[subKeyNames.Length];	

				int i = 0;
				foreach (string subKeyName in subKeyNames)
				{
					clients[i++] = GetClient(subKeyName);
				}
				return clients;
			}
		}

		#endregion Methods
	}
}
