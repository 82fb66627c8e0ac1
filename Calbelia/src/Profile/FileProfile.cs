/*
 * Base for profiles kept in one file whose location comes from a FileProfileId; each instance
 * holds a settable text encoding, UTF-8 by default.
 */
namespace Calbelia.Profile
{
using System.Text;
using Calbelia.IO;

/// <summary>
/// This abstract profile type fits all file-based profiles, being in the special file system where
/// we store user and machine profiles or not. It implements the Clear() method and the access to
/// the Path member variable as well as the Encoding accessors.
/// </summary>
public abstract class FileProfile : Profile
{
	protected FileProfile(FileProfileId id) : this(id, Encoding.UTF8) {}
	protected FileProfile(FileProfileId id, Encoding encoding) : base(id) { m_encoding = encoding; }

	public override Encoding Encoding { get { return m_encoding; } set { m_encoding = value; } }
	/// <summary>
	/// Clearing deletes the whole file rather than removing sections one at a time.
	/// </summary>
	public override void Clear() { FileSystemCleaner.DeleteFile(Path); }

	public virtual string Path { get { return (Id as FileProfileId).Path; } }

#region fields
	private Encoding m_encoding;
#endregion
}
}
