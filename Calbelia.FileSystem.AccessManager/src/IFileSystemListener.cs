namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface for recieving both the folder and the file events sent by AccessManager.<br/>
	/// </summary>
	public interface IFileSystemListener : IFolderListener, IFileListener
	{
	}
}
