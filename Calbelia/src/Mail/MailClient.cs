using System;

namespace Calbelia.Mail
{
	/// <summary>
	/// Implements an (external) mail client
	/// </summary>
	internal class MailClient : IMailClient
	{
		#region Fields
		// registry key name for Calbelia mail client. displayed in registry
		private string m_name = null;

		// DLL path to mail client DLL in the DLLPath registry subkey
		private string m_dllPath = null;

		// mailClient app name in registry
		private string m_caption = null;
		#endregion

		/// <summary>
		/// Stored exactly as given. Equals calls Equals on each field, so all three must be
		/// non-null. Its comparison is ordinal and case-sensitive.
		/// </summary>
		public MailClient (string name, string dllPath, string caption)
		{
			m_name		= name;
			m_dllPath	= dllPath;
			m_caption	= caption;
		}

		#region IMailClient Members

		/// <summary> Mail client string representation </summary>
		/// <returns>System formatted string</returns>
		public override string ToString()
		{
			// Fields print as name, DLL, caption, each in single quotes. A null field prints as
			// nothing.
			return string.Format("Mail client: name='{0}', DLL='{1}', caption='{2}'", Name, DllPath, Caption);
		}

		/// <summary>
		/// Get registry key name for mail client
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Get DLL path to mail client
		/// </summary>
		public string DllPath
		{
			get { return m_dllPath; }
		}

		/// <summary>
		/// Get registry application name
		/// </summary>
		public string Caption
		{
			get { return m_caption; }
		}

		/// <summary>
		/// Compares member equality
		/// </summary>
		/// <param name="mailClient">Mail Client</param>
		/// <returns>true if mail client is the same, returns false otherwise</returns>
		public bool Equals(IMailClient mailClient)
		{
			// compare all members
			return m_name.Equals(mailClient.Name) &&
				m_dllPath.Equals(mailClient.DllPath) &&
				m_caption.Equals(mailClient.Caption);
		}

		#endregion
	}
}
