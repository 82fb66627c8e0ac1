using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Calbelia.Win32
{
	/// <summary>
	/// A block of memory of the given size that every process of this machine opening the same
	/// name shares. It is mapped from a file of that name in the temporary folder, so it works
	/// where named kernel sections do not exist.
	/// </summary>
	public class SharedMemory : IDisposable
	{
		private MemoryMappedFile m_file;
		private MemoryMappedViewAccessor m_view;

		public SharedMemory(string name, int size)
		{
			string path = Path.Combine(Path.GetTempPath(), "Calbelia.SharedMemory." + name);
			FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
			if (stream.Length < size)
			{
				stream.SetLength(size);
			}
			m_file = MemoryMappedFile.CreateFromFile(stream, null, size, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false);
			m_view = m_file.CreateViewAccessor(0, size);
		}

		public void Dispose()
		{
			if (m_view != null)
			{
				m_view.Dispose();
				m_file.Dispose();
				m_view = null;
			}
		}
	}
}
