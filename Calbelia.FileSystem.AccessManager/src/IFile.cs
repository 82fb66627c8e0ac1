using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// <para>The Interface that respresents a File whithing the File System managed by AccessManager.</para>
	/// </summary>
	public interface IFile : IRemoteObject, IItem
	{
		#region IAccessManagerFile Members

		#region Methods

		/// <summary>
		/// Flush data to system
		/// </summary>
		void Save();

		/// <summary>
		/// Flush data to system
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		void Save(SenderId senderId);

		#endregion

		#endregion
	}
}
