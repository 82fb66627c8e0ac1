using System;
using System.IO;
using System.Collections;
using Calbelia.IO;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>Base abstract implementation of the <see cref="Calbelia.FileSystem.AccessManager.IItem"/>.
	/// <para> This class combines the common functionality of both the
	/// <see cref="Calbelia.FileSystem.AccessManager.IFile"/> and the
	/// <see cref="Calbelia.FileSystem.AccessManager.IFolder"/> interfaces.
	/// The derived classes: <see cref="Calbelia.FileSystem.AccessManager.Server.File"/>
	/// and <see cref="Calbelia.FileSystem.AccessManager.Server.Folder"/>
	/// specialize these functionalities into the corresponding interfaces. </para>
	/// </summary>
	public abstract class Item : RemoteObject, IItem
	{
		#region Private Members

		/// <summary>Locking status of the current file system item.</summary>
		protected bool m_locked;

		#endregion

		#region Properties

		/// <summary>Retrieves the <b>SyncRoot</b>.</summary>
		public object SyncRoot
		{
			// Returns the same object as SyncTags, so Lock, Unlock and the tag methods all contend
			// for one monitor, together with any caller that locks SyncRoot.
			get { return this; }
		}

		/// <summary>Retrives the <b>SyncTags</b>.</summary>
		private object SyncTags
		{
			get { return this; }
		}

		/// <summary>Name of the current item.</summary>
		private string m_relativePath;

		/// <summary>Parent folder of the current item.</summary>
		private Folder m_parent;

		/// <summary>Hash table of <b>Tags</b> for each process that sets them.</summary>
		private Hashtable m_tags;

		#endregion

		#region Constructors, Destructors

		/// <summary>Default constructor.</summary>
		protected Item() : this(null, null) {}

		/// <summary>Overloaded constructor.</summary>
		/// <param name="parent">Parent folder to associate to this item.</param>
		/// <param name="relativePath">Name to associate to this item.</param>
		public Item(Folder parent, string relativePath)
		{
			m_parent = parent;
			m_relativePath = relativePath;
			m_locked = false;
		}

		#endregion

		#region IItem Members

		/// <summary>Moves the current item in the new path.</summary>
		/// <param name="path">The path to move the item to.</param>
		public abstract void Move( string path );

		/// <summary>Moves the current item in the new path.</summary>
		/// <param name="senderId">The access manager client.</param>
		/// <param name="path">The path to move the item to.</param>
		public abstract void Move( SenderId senderId, string path );

		/// <summary>Deletes the item from the repository.</summary>
		public abstract void Delete();

		/// <summary>Deletes the item from the repository.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public abstract void Delete( SenderId senderId );

		/// <summary>Overridden virtual method of <see cref="object.ToString"/>.</summary>
		public override string ToString()
		{
			return Path;
		}

		/// <summary>The engine on which this item resides.</summary>
		public IEngine Engine
		{
			// The cast in InternalEngine requires this singleton to be the server Engine class, or
			// an InvalidCastException results.
			get { return Server.Engine.Instance; }
		}

		/// <summary>The parent folder.</summary>
		public virtual IFolder Parent
		{
			get { return m_parent; }
		}

		/// <summary>The parent repository.</summary>
		/// <remarks>Calculates the parent repository.</remarks>
		public virtual IFolder Repository
		{
			get
			{
				// Walks up the parent chain to the item whose Parent is null. That root is cast to
				// IFolder, so a parentless File would throw here.
				if ( !IsRepository )
				{
					return Parent.Repository;
				}
				return (IFolder) this;
			}
		}

		/// <summary>Returns true if this is a repository.</summary>
		public virtual bool IsRepository
		{
			get
			{
				return Parent == null;
			}
		}
		
		/// <summary>Returns true if this is a locked file or folder.</summary>
		public virtual bool IsLocked
		{
			get { return m_locked; }
		}
		
		/// <summary>Returns the name of this item.</summary>
		public virtual string Name
		{
			get { return m_relativePath; }
		}

		/// <summary>The complete path of the current item.</summary>
		public virtual string Path
		{
			get
			{
				// Plain concatenation with no separator added: a parent path "C:\Repo\" and
				// relative path "a.txt" give "C:\Repo\a.txt", so one side must supply the
				// separator.
				if ( Parent != null )
				{
					return Parent.Path + RelativePath;
				}
				return RelativePath;
			}
		}

		/// <summary>The path of the current item relative to the parent <see cref="Calbelia.FileSystem.AccessManager.IFolder"/>.</summary>
		public virtual string RelativePath
		{
			get { return m_relativePath; }
			set { m_relativePath = value; }
		}

		/// <summary>Locks the file or folder so that it cannot be written to. Only read access is granted.</summary>
		public virtual void Lock()
		{
			Lock( new SenderId() );
		}

		/// <summary>Locks the file or folder so that it cannot be written to. Only read access is granted.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public virtual void Lock( SenderId senderId )
		{
			lock ( SyncRoot )
			{
				// Locking is not re-entrant; a second Lock on an already locked item throws, even
				// from the same sender.
				if ( m_locked )
				{
					throw new FolderLockException( Path );
				}

				// The flag is set before the engine calls and is not reset if they throw.
				m_locked = true;

				string remainingPath;
				IFolder repo = InternalEngine.FindContainingRepository( Path, out remainingPath );

				// Change watching is paused for the whole containing repository, not just this
				// item, so unlocking any item in it turns events back on.
				InternalEngine.SetFileWatcherEnableRaisingEvents( repo.Path, false );
			}
		}
		
		/// <summary>Unlocks the file or folder so that it can be read / written to.</summary>
		public virtual void Unlock()
		{
			Unlock( new SenderId() );
		}

		/// <summary>Unlocks the file or folder so that it can be read / written to.</summary>
		/// <param name="senderId">The client aplication that is associated with the access request.</param>
		public virtual void Unlock( SenderId senderId )
		{
			lock ( SyncRoot )
			{
				if ( !m_locked )
				{
					throw new FolderLockException( Path );
				}

				m_locked = false;

				string remainingPath;
				IFolder repo = InternalEngine.FindContainingRepository( Path, out remainingPath );

				InternalEngine.SetFileWatcherEnableRaisingEvents( repo.Path, true );
			}
		}
		
		/// <summary>Tag the item with a marshall by ref object.</summary>
		/// <param name="process">Caller process.</param>
		/// <param name="tag">Object to be set as tag.</param>
		public void SetTag( System.Diagnostics.Process process, MarshalByRefObject tag )
		{
			// Lazy creation is inside the lock so two callers cannot each create their own table.
			lock ( SyncTags )
			{
				if ( m_tags == null )
				{
					m_tags = new Hashtable();
				}

				// One tag per process id; a later call from the same process replaces the earlier
				// tag, and a null tag is stored as null.
				m_tags[ process.Id ] = tag;
			}
		}

		/// <summary>Retrieves the tag set on the item by the given process.</summary>
		/// <param name="process">Caller process.</param>
		/// <returns>The tag set by the process, or null if none was set.</returns>
		public MarshalByRefObject GetTag( System.Diagnostics.Process process )
		{
			lock ( SyncTags )
			{
				if ( m_tags == null )
				{
					return null;
				}

				// The Hashtable indexer returns null for an unknown key, so a process that never
				// set a tag gets null.
				return (MarshalByRefObject) m_tags[ process.Id ];
			}
		}

		#endregion

		#region Internal Helper Properties

		/// <summary>Private property that permits subclasses having direct access to
		/// the <b>Engine</b> being casted instead of the <b>IEngine</b> interface.</summary>
		protected Engine InternalEngine
		{
			get { return (Engine) Engine; }
		}

		#endregion
	}
}
