/*
 * Minimal IPersistFile for the shell that reports the class id given at construction and remembers
 * the path passed to Load, which FileName exposes. Saving does nothing and IsDirty returns
 * E_NOTIMPL.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
	public class PersistFile : UCOMIPersistFile
	{ 
		private string				m_fileName;
		private Guid				m_guid;

		public PersistFile(ref Guid guid)
		{
			m_guid = guid;
		}

		public virtual void GetClassID(out Guid pClassID)
		{
			pClassID = m_guid;
		}

		public virtual void GetCurFile(out string ppszFileName)
		{
			ppszFileName = m_fileName;
		}

		/// <summary>
		/// Only the path is kept; the file is not opened here and dwMode is ignored.
		/// </summary>
		public virtual void Load(string pszFileName, int dwMode)
		{
			m_fileName = pszFileName;
		}

		public virtual void Save(string pszFileName, bool fRemember)
		{
		}

		public virtual void SaveCompleted(string pszFileName)
		{
		}

		public virtual int IsDirty()
		{
			return ComErrors.E_NOTIMPL;
		}

		public string FileName
		{
			get { return m_fileName; }
		}
	}
}
