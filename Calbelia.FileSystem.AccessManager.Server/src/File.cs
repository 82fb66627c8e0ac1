using Calbelia.IO;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>Implementation of the <see cref="Calbelia.FileSystem.AccessManager.IFile"/> interface.</summary>
	/// <seealso cref="Calbelia.FileSystem.AccessManager.Server.Item"/>
	public class File : Item, IFile
	{
		#region Constructors, Destructors

		/// <summary>Default constructor.</summary>
		protected File() : this(null, null) {}
		
		/// <summary>Overloaded constructor.</summary>
		/// <param name="parent">Parent folder.</param>
		/// <param name="name">Name of the <see cref="Calbelia.FileSystem.AccessManager.Server.File"/>.</param>
		public File(Folder parent, string name) : base(parent, name){}

		#endregion

		#region IFile Members

		/// <summary>Locks the file or folder so that it cannot be written to. Only read access is granted.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public override void Lock( SenderId senderId )
		{
			// The base call runs first, so OnFileLocked fires only after the lock succeeded; it
			// runs outside SyncRoot.
			base.Lock( senderId );

			InternalEngine.OnFileLocked( senderId, this );
		}

		/// <summary>Unlocks the file or folder so that it can be read / written to.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public override void Unlock( SenderId senderId )
		{
			base.Unlock( senderId );

			InternalEngine.OnFileUnlocked( senderId, this );
		}

		/// <summary>Moves the current file in the new path.</summary>
		/// <param name="newPath">The path to move the file to.</param>
		public override void Move( string newPath )
		{
			Move( new SenderId(), newPath );
		}

		/// <summary>Moves the current file in the new path.</summary>
		/// <param name="senderId">The access manager client.</param>
		/// <param name="newPath">The path to move the file to.</param>
		public override void Move( SenderId senderId, string newPath )
		{
			// Moving to the current path is a no-op and raises no events.
			if ( PathServices.Compare( newPath, Path ) == 0 )
			{
				return;
			}

			// Moving is raised while the file is still in its parent; the new entry comes from
			// AddFileRaw and this instance is not passed to it.
			InternalEngine.OnFileMoving( senderId, this, newPath );
			( (Folder) Parent ).Delete( this );
			InternalEngine.AddFileRaw( senderId, newPath );
			InternalEngine.OnFileMoved( senderId, this, newPath );
		}

		/// <summary>Deletes the file from the repository.</summary>
		public override void Delete()
		{
			Delete( new SenderId() );
		}

		/// <summary>Deletes the file from the repository.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public override void Delete( SenderId senderId )
		{
			// Handlers see the file before it is removed from its folder.
			InternalEngine.OnFileDeleting( senderId, this );
			( (Folder) Parent ).Delete( this );
			InternalEngine.OnFileDeleted( senderId, this );
		}

		/// <summary>Saves the file on the disk.</summary>
		public void Save()
		{
			Save( new SenderId() );
		}

		/// <summary>Saves the file on the disk.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public void Save( SenderId senderId )
		{
			// Nothing is written here; saving only raises the engine notification.
			InternalEngine.OnFileSaved( senderId, this );
		}

		#endregion

		#region Access by the Engine class

		/// <summary>
		/// Removes the file without raising the deleting and deleted notifications.
		/// </summary>
		internal void DeleteRaw()
		{
			( (Folder) Parent ).Delete( this );
		}

		#endregion
	}
}
