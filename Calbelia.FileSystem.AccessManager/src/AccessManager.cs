namespace
          Calbelia.FileSystem.AccessManager
{
using System;
using
              System.IO;
using
                Calbelia.Logic;
using
                  Calbelia.Diagnostics.Log;
using
                    Calbelia.Diagnostics.DesignByContract;
using
                      Calbelia.IO;
using
                        Calbelia.Runtime.Remoting;

    /// <summary>
    /// Be in charge of managing
    /// the model :
    /// the database, the routes,
    /// and other "none graphical" things "the bean"
    /// 
    /// This class is the 'Facade' of the Model
    /// </summary>
    public class AccessManager : IAccessManager, IDisposable
{
	
[NonSerialized]
private static Calbelia.Diagnostics.Log.Log
                          Log = new Calbelia.Diagnostics.Log.Log();
	
			/// <summary>
			/// Passed to every folder and file event registration. The engine lifecycle events are
			/// registered without it.
			/// </summary>
			private const bool
                            Asynchronous = true;
	
				/// <summary>
				/// Contains all the component that must be notified when model change
				/// should accept view &amp; controller listeners
				/// </summary>
				private IAccessManagerListener
                                          m_controller;
	
					/// <summary>
					/// This referenceable object wraps driver and engine.
					/// </summary>
					private IEngine
                                            m_engine;
	
						/// <summary>
						/// This class is used to identify the 'modifiers', that is the modules (mostly applications) that may
						/// call the api
						/// </summary>
						private SenderId
                                              m_senderId;
	
							/// <summary>
							/// Filters tested against the SenderId carried by each incoming event.
							/// An event reaches the listener only if all of them accept it. The
							/// list starts empty.
							/// </summary>
							private SenderFilterList
                                                m_senderFilters;
	
								/// <summary>
								/// This member is used if you want to filter the different modification (file , directory) that happens on
								/// the login directory and the its subdirectories (or thins to do with file system). If is setted to a non null
								/// static string (for instance with ".txt" constant) then you won't be registered to the events that target
								/// the file system objects that have a different extension, and the model won't contain the files which have a
								/// different.
								/// </summary>
								private string
                                                  m_fileExtensionFilter;
	
									/// <summary>
									/// The file on which the API operates
									/// </summary>
									private IFile
                                                     m_file;
	
										/// <summary>
										/// The folder on which the API operates
										/// </summary>
										private IFolder
                                                        m_folder;
	
											/// <summary>
											/// Simple constructor, your component won't have any listener
											/// registered
											/// default behavior : the engine will be connected
											/// </summary>
											public AccessManager (SenderId
                                                                      senderId)
	{
	// No listener and no subscription, so none of the On... handlers are registered and Controller
	// stays null.
	Initialize (senderId);
}
	
		/// <summary>
		/// Initialize the FolderListener, the Engine will be registered to receive IFolderListener's events
		/// </summary>
		public AccessManager (SenderId
                                          senderId,
                                          IFolderListener
                                                          controller)
		{
		Initialize (senderId);
		m_controller = controller;
		// The controller is assigned before subscribing because the subscription callbacks read
		// Controller for EngineSubscribe and Control. Initialize must run first so Engine is not
		// null here.
		EventReceiver.Get (Engine).Subscribe (new EventHandler (OnSubscribeIFolderListener));
		}
	
			/// <summary>
			/// Initialize the FolderListener, the Engine will be registered to receive IFileListener's events
			/// </summary>
			public AccessManager (SenderId
                                           senderId,
                                           IFileListener
                                                           controller)
	{
	Initialize (senderId);
	m_controller = controller;
	// As in the folder constructor, the controller must be set before Subscribe, since the
	// callback uses it.
	EventReceiver.Get (Engine).Subscribe (new EventHandler (OnSubscribeIFileListener));
}
	
		/// <summary>
		/// Initialize the FolderListener, the Engine will be registered to receive IFolderListener's and IFileListener's events
		/// </summary>
		public AccessManager (SenderId
                                          senderId,
                                          IFileSystemListener
                                                              controller)
		{
		Initialize (senderId);
		m_controller = controller;
		// Registers folder and file events together. The callback calls EngineSubscribe once
		// before adding both sets.
		EventReceiver.Get (Engine).Subscribe (new EventHandler (OnSubscribeIFileSystemListener));
		}
	
	
	
		/// <summary>
		/// Initializes the FolderListener
		/// </summary>
		protected void Initialize (SenderId
                                           senderId)	{
		// Null means no extension filtering until FileExtensionFilter is set.
		m_fileExtensionFilter = null;
		m_senderId = senderId;
		m_senderFilters = new SenderFilterList ();
		// Every AccessManager gets the same engine instance, and the SenderId is what tells their
		// calls and events apart.
		m_engine = AccessManagerEngine.Instance;
	}
		/// <summary>
		/// Gets the Controller's data member
		/// </summary>
		protected IAccessManagerListener
                                                Controller {
		get {
		return m_controller;
	}
	}
	
			/// <summary>
			/// Gets the Engine's data member
			/// </summary>
			protected IEngine
                                                        Engine {
			get {
			return m_engine;
	}
	}
	
				/// <summary>
				/// Gets the SenderId's data member
				/// </summary>
				protected SenderId
                                                        SenderId {
				get {
				return m_senderId;
	}
	}
		/// <summary>
		/// Gets the SenderFilter's list member
		/// </summary>
		public SenderFilterList
                                                SenderFilters{
		// The list is handed out directly, so callers add or remove filters on it. Changes apply
		// to the next event handled.
		get {
		return m_senderFilters;
	}
	}
	
			/// <summary>
			/// Finalizes the folder listener
			/// </summary>
			~AccessManager (){Dispose (false);} 
	
					/// <summary>
					/// Dispose the current instance
					/// </summary>
					public void Dispose (){
					Dispose (true);
					// Keeps the finalizer from running EventReceiver.Close a second time after an
					// explicit Dispose.
					GC.SuppressFinalize (this);
					}
	
						/// <summary>
						/// Dispose the current instance and close all connections.
						/// </summary>
						/// <param name="disposing">if true, called from Dispose, false called from Finalize</param>
						protected virtual void Dispose (bool
                                                          disposing) {
						// The same close happens whether called from Dispose or from the
						// finalizer, since the disposing flag is not consulted.
						EventReceiver.Close (this);
	    				}
	
		/// <summary>
		/// Sets the file extension filter
		/// </summary>
		public string		FileExtensionFilter{set {		m_fileExtensionFilter = value;	}}	
	
			/// <summary>
			/// Add a directory to the database,
			/// disk will be scaned to 'fill' the database
			/// </summary>
			public void
                                                AddRepository (string
                                                                 path)
			{
			Log.MethodEntry (path);
			Require.IsNotEmpty (path, "path");
			// With no engine the call does nothing beyond logging, though the empty-path check has
			// already run.
			if (Engine != null) {
			// The normalized path is reused for the existence check, registration and lookup, so
			// GetRepository searches under the same string AddRepository stored.
			String
                repositoryPath = PathServices.ForceDirectory(path);
			Require.IsTrue(Directory.Exists (repositoryPath),
                               string.Format("Repository {0} does not exist", repositoryPath));
			Engine.AddRepository (SenderId, repositoryPath);
			IFolder	folder = Engine.GetRepository (repositoryPath);
			Require.IsNotNull (folder,
                               string.Format ("Repository {0} could not be registered in file access manager", repositoryPath));
			// Scanning is tagged with this SenderId, so events it causes can be told apart by the
			// sender filters of other instances.
			folder.Fill(SenderId);
			}
			Log.MethodExit();
			}
	
				/// <summary>
				/// Remove a directory from the database
				/// </summary>
				public void
                                                        RemoveRepository(string
                                                                           path)	{
				Log.MethodEntry (path);
				// Unlike AddRepository, the path is not checked for null or empty, and existence
				// on disk is not checked.
				if (Engine != null) {
				String
                repositoryPath = PathServices.ForceDirectory(path);
				Engine.RemoveRepository (SenderId, repositoryPath);
	}
				Log.MethodExit();
	}
	///////////////////////////////////
	// File addition, modification or deletion ////////////////////////////////
	///////////////////////////////////

		/// <summary>
		/// Ask wether the file is modifyable.
		/// </summary>
		/// <param name="path">absolute path to file</param>
		/// <returns>true is file may be modified, false otherwise</returns>
		public Bool
                                                CanModifyFile(string
                                                                path)
		{
		Require.IsNotNull (path, "path");
		// The result has three states. DontCare means no engine, no file found, or a failed
		// lookup. Otherwise it is the inverse of IsLocked.
		if (Engine == null)	return Bool.DontCare;
		try	{
		// This also sets the current file that LockFile, UnlockFile, SaveFile, MoveFile and
		// DeleteFile then require. Checking another path replaces it.
		m_file = Engine.GetFile (path);
		}
		catch(NoBaseRepositoryException e)	{
		// Lookup failures are logged and swallowed. The caller only sees DontCare, and later calls
		// on this path fail with BadUsageException because m_file is null.
		Log.ErrorId(path, e);
		m_file = null;
		}
		catch(Exception e)	{
		Log.Error(e);
		m_file = null;
	}
		if (m_file != null)   return (Bool) ! m_file.IsLocked;
		return Bool.DontCare;
}
	
			/// <summary>
			/// Add a file. A call to LockFile must follow...
			/// </summary>
			/// <param name="path">path</param>
			[Obsolete("NOTEST")]
			public void
                                                AddFile (string
                                                           path)
			{
			Require.IsNotNull (path, "path");
			// Fails with BadUsageException if a file is already held by this instance, including
			// one set earlier by CanModifyFile.
			Require.IsNull (m_file, "m_file", "m_file is not null", typeof (BadUsageException));
			if (Engine == null)	return;
			try	{
			// After a successful add the new file becomes the current one and, as the summary
			// says, LockFile must follow before it is saved, moved or deleted.
			m_file = Engine.AddFile (SenderId, path);
			}
			catch(NoBaseRepositoryException e)	{
			// Errors are logged, not rethrown. The only sign of failure is that m_file stays null.
			Log.ErrorId(path, e);
			m_file = null;
	}
			catch(Exception e)	{
			Log.Error(e);
			m_file = null;
	}
	}
				/// <summary>
				/// Lock the file
				/// </summary>
				public void
                                                        LockFile (string
                                                                    path)	{
				Require.IsNotNull (path, "path");
				Require.IsNotNull (m_file, "m_file", "m_file is null", typeof (BadUsageException));
				// The path passed in must name the current file, as judged by
				// PathServices.Compare, or BadUsageException is thrown. Passing the path again
				// does not look it up.
				Require.IsTrue (PathServices.Compare (m_file.Path, path) == 0, "path : " + path, typeof (BadUsageException));
				// Locking a file that is already locked is a usage error. This checks only
				// IsLocked, not which sender holds the lock.
				Require.IsTrue (!m_file.IsLocked, path, typeof (BadUsageException));
				m_file.Lock (SenderId);
	}
	
					/// <summary>
					/// Unlock the file
					/// </summary>
					public void
                                                        UnlockFile (string
                                                                      path)	{
					Require.IsNotNull (path, "path");
					Require.IsNotNull (m_file, "m_file", "m_file is null", typeof (BadUsageException));
					Require.IsTrue (PathServices.Compare (m_file.Path, path) == 0, "path : "  + path, typeof (BadUsageException));
					// The file must be locked before it can be unlocked. Delete, move and save
					// check the same rule.
					Require.IsTrue (m_file.IsLocked, path, typeof (BadUsageException));
					m_file.Unlock (SenderId);
	}
	
						/// <summary>
						/// Delete the file
						/// </summary>
						public void
                                                        DeleteFile (string
                                                                      path)	{
						Require.IsNotNull (path, "path");
						Require.IsNotNull (m_file, "m_file", "m_file is null", typeof (BadUsageException));
						Require.IsTrue (PathServices.Compare (m_file.Path, path) == 0, "path : "  + path, typeof (BadUsageException));
						// Deletion requires the lock, so the order is CanModifyFile or AddFile,
						// then LockFile, then DeleteFile.
						Require.IsTrue (m_file.IsLocked, path, typeof (BadUsageException));
						m_file.Delete(SenderId);
	}
	
							/// <summary>
							/// Move the file
							/// </summary>
							public void
                                                        MoveFile (string
                                                                    path,
                                                                    string
                                                                            newPath)	{
							// newPath is only checked for null. Anything else about the target is
							// left to the file's Move.
							Require.IsNotNull (newPath, "newPath");
							Require.IsNotNull (path, "path");
							Require.IsNotNull (m_file, "m_file", "m_file is null", typeof (BadUsageException));
							Require.IsTrue (PathServices.Compare (m_file.Path, path) == 0, "path : " + path, typeof (BadUsageException));
							Require.IsTrue (m_file.IsLocked, path, typeof (BadUsageException));
							m_file.Move (SenderId, newPath);
	}
	
								/// <summary>
								/// Save the modified file file
								/// </summary>
								public void
                                                        SaveFile (string
                                                                    path)	{
								Require.IsNotNull (path, "path");
								Require.IsNotNull (m_file, "m_file", "m_file is null", typeof (BadUsageException));
								Require.IsTrue (PathServices.Compare (m_file.Path, path) == 0, "path : " + path, typeof (BadUsageException));
								// Saving requires the current file to be locked. The lock stays in
								// place afterwards until UnlockFile is called.
								Require.IsTrue (m_file.IsLocked, path, typeof (BadUsageException));
								m_file.Save(SenderId);
	}
	/////////////////////////////////////
	// Folder addition, modification, deletion ////////////////////////////////
	/////////////////////////////////////

		/// <summary>
		/// Ask wether the folder is modifyable
		/// </summary>
		/// <param name="path">absolute path to folder</param>
		/// <returns>true if folder may be modified, false otherwise</returns>
		public Bool
                                                CanModifyFolder(string
                                                                  path)
		{
		Require.IsNotNull (path, "path");
		// The same three states as CanModifyFile. A folder that is found gives the inverse of
		// IsLocked.
		if (Engine == null)	return Bool.DontCare;
		try	{
		// This sets the current folder used by the LockFolder to MoveFolder calls. Checking
		// another path replaces it.
		m_folder = Engine.GetFolder (path);
		}
		catch(NoBaseRepositoryException e)	{
		Log.ErrorId(path, e);
		m_folder = null;
		}
		catch(Exception e)	{
		Log.Error(e);
		m_folder = null;
	}
		if (m_folder != null)   return (Bool) ! m_folder.IsLocked;
		return Bool.DontCare;
}
	
			/// <summary>
			/// Add a folder. A call to LockFolder must follow
			/// </summary>
			/// <param name="path">path</param>
			[Obsolete("NOTEST")]
			public void
                                                AddFolder (string
                                                             path)
			{
			Require.IsNotNull (path, "path");
			// Fails with BadUsageException if a folder is already held by this instance, including
			// one set by CanModifyFolder or NewFolder.
			Require.IsNull (m_folder, "m_folder", "m_folder is not null", typeof (BadUsageException));
			if (Engine == null)	return;
			try	{
			// After a successful add the new folder becomes the current one and, as the summary
			// says, LockFolder must follow.
			m_folder = Engine.AddFolder (SenderId, path);
			}
			catch(NoBaseRepositoryException e)	{
			Log.ErrorId(path, e);
			m_folder = null;
	}
			catch(Exception e)	{
			Log.Error(e);
			m_folder = null;
	}
	}
	
				/// <summary>
				/// Lock the folder
				/// </summary>
				public void
                                                        LockFolder (string
                                                                      path)	{
				Require.IsNotNull (path, "path");
				Require.IsNotNull (m_folder, "m_folder", "m_folder is null", typeof (BadUsageException));
				Require.IsTrue (PathServices.Compare (m_folder.Path, path) == 0, "path : " + path, typeof (BadUsageException));
				// Locking a folder that is already locked is a usage error. Unlock, delete and
				// move require it to be locked.
				Require.IsTrue (!m_folder.IsLocked, path, typeof (BadUsageException));
				m_folder.Lock (SenderId);
	}
	
					/// <summary>
					/// Unlock the folder
					/// </summary>
					public void
                                                        UnlockFolder (string
                                                                        path)	{
					Require.IsNotNull (path, "path");
					Require.IsNotNull (m_folder, "m_folder", "m_folder is null", typeof (BadUsageException));
					Require.IsTrue (PathServices.Compare (m_folder.Path, path) == 0, "path : "  + path, typeof (BadUsageException));
					Require.IsTrue (m_folder.IsLocked, path, typeof (BadUsageException));
					m_folder.Unlock (SenderId);
	}
	
						/// <summary>
						/// Delete the folder
						/// </summary>
						public void
                                                        DeleteFolder (string
                                                                        path)	{
						Require.IsNotNull (path, "path");
						Require.IsNotNull (m_folder, "m_folder", "m_folder is null", typeof (BadUsageException));
						Require.IsTrue (PathServices.Compare (m_folder.Path, path) == 0, "path : " + path, typeof (BadUsageException));
						// Deletion requires the folder lock, taken by LockFolder on this same
						// current folder.
						Require.IsTrue (m_folder.IsLocked, path, typeof (BadUsageException));
						m_folder.Delete(SenderId);
	}
	
							/// <summary>
							/// Move the folder
							/// </summary>
							public void
                                                        MoveFolder (string
                                                                      path,
                                                                      string
                                                                              newPath)	{
							Require.IsNotNull (newPath, "newPath");
							Require.IsNotNull (path, "path");
							Require.IsNotNull (m_folder, "m_folder", "m_folder is null", typeof (BadUsageException));
							Require.IsTrue (PathServices.Compare (m_folder.Path, path) == 0, "path : " + path, typeof (BadUsageException));
							// The folder must be locked. newPath is only checked for null before
							// Move.
							Require.IsTrue (m_folder.IsLocked, path, typeof (BadUsageException));
							m_folder.Move (SenderId, newPath);
	}
								/// <summary>
								/// Create a folder
								/// </summary>
								/// <param name="path">folder's path to add</param>
								public void
                                                        NewFolder(string
                                                                    path) {
								Require.IsNotNull (path, "path");
								// The created folder becomes the current one, replacing any folder
								// held before without the null check AddFolder makes.
								m_folder = Engine.AddFolder (SenderId, PathServices.ForceDirectory(path));
	}
	
	
	
		/// <summary>
		/// Receiving System events
		/// </summary>
		private void OnSubscribeIFileSystemListener(object
                                                              sender,
                                                              EventArgs
                                                                          args)	{
		// Lifecycle subscription comes first so the listener is told once before folder and file
		// handlers are attached.
		SubscribeIAccessManagerListener(sender);
		SubscribeIFolderListener(sender, args);
		SubscribeIFileListener(sender, args);
	}
	
			/// <summary>
			/// Receiving System events
			/// </summary>
			private void OnSubscribeIFolderListener(object
                                                             sender,
                                                             EventArgs
                                                                         args)	{
			// Only folder handlers are attached, so a listener given to this constructor never
			// receives file events.
			SubscribeIAccessManagerListener(sender);
			SubscribeIFolderListener(sender, args);
	}
	
				/// <summary>
				/// Receiving System events
				/// </summary>
				private void OnSubscribeIFileListener(object
                                                              sender,
                                                              EventArgs
                                                                          args)	{
				// Only file handlers are attached, so folder events never reach this listener.
				SubscribeIAccessManagerListener(sender);
				SubscribeIFileListener(sender, args);
	}
	
					/// <summary>
					/// callback invoked when the engine is about to be done
					/// </summary>
					/// <param name="sender">useless</param>
					/// <param name="args">useless</param>
					protected virtual void OnEngineDisposing (object
                                                                    sender,
                                                                    EventArgs
                                                                                args)	{
					// Registered only by the constructors that take a listener, so Controller has
					// been assigned whenever this runs.
					Controller.EngineDisposing ();
	}
		/// <summary>
		/// callback invoked when the engine is done
		/// </summary>
		/// <param name="sender">useless</param>
		/// <param name="args">useless</param>
		protected virtual void OnEngineDisposed (object
                                                           sender,
                                                           EventArgs
                                                                       args) {
		Controller.EngineDisposed();
	}
		
			/// <summary>
			/// callback invoked when a Folder is added
			/// </summary>
			/// <param name="sender">primary object</param>
			/// <param name="args">additional information</param>
			public virtual void OnFolderAdded (object
                                                         sender,
                                                         EventArgs
                                                                     args)	{
			// All checks come before the sender filter, so an event of the wrong shape fails here
			// even if it would have been filtered out.
			Require.IsTrue (Controller is IFolderListener);
			Require.IsTrue (sender is IFolder);
			Require.IsTrue (args is SenderEventArgs);
			SenderEventArgs a = args as SenderEventArgs;
			// Folder events pass only through the sender filters. The extension filter never
			// applies to folders.
			if (!ApplyFilters (a.SenderId))	return;
			(Controller as IFolderListener).FolderAdded (sender as IFolder);
	}
	
				/// <summary>
				/// callback invoked when a Folder is changed
				/// </summary>
				/// <param name="sender">primary object</param>
				/// <param name="args">additional information</param>
				public virtual void OnFolderChanged (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
				Require.IsTrue (Controller is IFolderListener);
				Require.IsTrue (sender is IFolder);
				Require.IsTrue (args is SenderEventArgs);
				SenderEventArgs a = args as SenderEventArgs;
				if (!ApplyFilters (a.SenderId))	return;
				(Controller as IFolderListener).FolderChanged (sender as IFolder);
	}
	
					/// <summary>
					/// callback invoked when a Folder is renamed
					/// </summary>
					/// <param name="sender">primary object</param>
					/// <param name="args">additional information</param>
					public virtual void OnFolderRenamed (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
					Require.IsTrue (Controller is IFolderListener);
					Require.IsTrue (sender is IFolder);
					Require.IsTrue (args is SenderEventArgs);
					SenderEventArgs a = args as SenderEventArgs;
					// Data must be a string holding the new name, which is passed on as
					// FolderRenamed's second argument.
					Require.IsTrue (a.Data is string);
					if (!ApplyFilters (a.SenderId))	return;
					(Controller as IFolderListener).FolderRenamed (sender as IFolder, (a.Data as string));
	}
	
						/// <summary>
						/// callback invoked when a Folder is created
						/// </summary>
						/// <param name="sender">primary object</param>
						/// <param name="args">additional information</param>
						public virtual void OnFolderCreated (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
						Require.IsTrue (Controller is IFolderListener);
						Require.IsTrue (sender is IFolder);
						Require.IsTrue (args is SenderEventArgs);
						SenderEventArgs a = args as SenderEventArgs;
						if (!ApplyFilters (a.SenderId))	return;
						(Controller as IFolderListener).FolderCreated (sender as IFolder);
	}
	
							/// <summary>
							/// callback invoked when a Folder is "soon" deleted
							/// </summary>
							/// <param name="sender">primary object</param>
							/// <param name="args">additional information</param>
							public virtual void OnFolderDeleting (object
                                                                  sender,
                                                                  EventArgs
                                                                              args)	{
							Require.IsTrue (Controller is IFolderListener);
							Require.IsTrue (sender is IFolder);
							Require.IsTrue (args is SenderEventArgs);
							SenderEventArgs a = args as SenderEventArgs;
							if (!ApplyFilters (a.SenderId))	return;
							(Controller as IFolderListener).FolderDeleting (sender as IFolder);
	}
	
								/// <summary>
								/// callback invoked when a Folder is deleted
								/// </summary>
								/// <param name="sender">primary object</param>
								/// <param name="args">additional information</param>
								public virtual void OnFolderDeleted (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
								Require.IsTrue (Controller is IFolderListener);
								Require.IsTrue (sender is IFolder);
								Require.IsTrue (args is SenderEventArgs);
								SenderEventArgs a = args as SenderEventArgs;
								if (!ApplyFilters (a.SenderId))	return;
								(Controller as IFolderListener).FolderDeleted (sender as IFolder);
	}
	
									/// <summary>
									/// callback invoked when a Folder is "soon" moved
									/// </summary>
									/// <param name="sender">primary object</param>
									/// <param name="args">additional information</param>
									public virtual void OnFolderMoving (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
									Require.IsTrue (Controller is IFolderListener);
									Require.IsTrue (sender is IFolder);
									Require.IsTrue (args is SenderEventArgs);
									SenderEventArgs a = args as SenderEventArgs;
									if (!ApplyFilters (a.SenderId))	return;
									(Controller as IFolderListener).FolderMoving (sender as IFolder);
	}
	
										/// <summary>
										/// callback invoked when a Folder is moved
										/// </summary>
										/// <param name="sender">primary object</param>
										/// <param name="args">additional information</param>
										public virtual void OnFolderMoved (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
										Require.IsTrue (Controller is IFolderListener);
										Require.IsTrue (sender is IFolder);
										Require.IsTrue (args is SenderEventArgs);
										SenderEventArgs a = args as SenderEventArgs;
										if (!ApplyFilters (a.SenderId))	return;
										(Controller as IFolderListener).FolderMoved (sender as IFolder);
	}
	
											/// <summary>
											/// callback invoked when a Folder is locked
											/// </summary>
											/// <param name="sender">primary object</param>
											/// <param name="args">additional information</param>
											public virtual void OnFolderLocked (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
											Require.IsTrue (Controller is IFolderListener);
											Require.IsTrue (sender is IFolder);
											Require.IsTrue (args is SenderEventArgs);
											SenderEventArgs a = args as SenderEventArgs;
											if (!ApplyFilters (a.SenderId))	return;
											(Controller as IFolderListener).FolderLocked (sender as IFolder);
	}
	
												/// <summary>
												/// callback invoked when a Folder is unlocked
												/// </summary>
												/// <param name="sender">primary object</param>
												/// <param name="args">additional information</param>
												public virtual void OnFolderUnlocked (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
												Require.IsTrue (Controller is IFolderListener);
												Require.IsTrue (sender is IFolder);
												Require.IsTrue (args is SenderEventArgs);
												SenderEventArgs a = args as SenderEventArgs;
												if (!ApplyFilters (a.SenderId))	return;
												(Controller as IFolderListener).FolderUnlocked (sender as IFolder);
	}
	
	
	
	
	
												/// <summary>
												/// callback invoked when a File is added
												/// </summary>
												/// <param name="sender">primary object</param>
												/// <param name="args">additional information</param>
												public virtual void OnFileAdded (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
												// Sender filtering runs first. Only events that pass
												// it have their path read and checked against the
												// extension filter.
												Require.IsTrue (Controller is IFileListener);
												Require.IsTrue (sender is IFile);
												Require.IsTrue (args is SenderEventArgs);
												SenderEventArgs a = args as SenderEventArgs;
												if (!ApplyFilters (a.SenderId))	return;
												IFile file = sender as IFile;
												String path = file.Path;
												if (!IsFileExtensionAccepted (path)) return;
												(Controller as IFileListener).FileAdded (file);
	}
	
													/// <summary>
													/// callback invoked when a File is changed
													/// </summary>
													/// <param name="sender">primary object</param>
													/// <param name="args">additional information</param>
													public virtual void OnFileChanged (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
													Require.IsTrue (Controller is IFileListener);
													Require.IsTrue (sender is IFile);
													Require.IsTrue (args is SenderEventArgs);
													SenderEventArgs a = args as SenderEventArgs;
													if (!ApplyFilters (a.SenderId))	return;
													IFile file = sender as IFile;
													String path = file.Path;
													if (!IsFileExtensionAccepted (path)) return;
													(Controller as IFileListener).FileChanged (file);
	}
	
														/// <summary>
														/// callback invoked when a File is renamed
														/// </summary>
														/// <param name="sender">primary object</param>
														/// <param name="args">additional information</param>
														public virtual void OnFileRenamed (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
														Require.IsTrue (Controller is IFileListener);
														Require.IsTrue (sender is IFile);
														Require.IsTrue (args is SenderEventArgs);
														SenderEventArgs a = args as SenderEventArgs;
														// Data must be a string holding the new path, which
														// is passed on to the listener and also tested
														// against the extension filter.
														Require.IsTrue (a.Data is string);
														if (!ApplyFilters (a.SenderId))	return;
														IFile file = sender as IFile;
														String path = file.Path;
														String newPath = (a.Data as string);
														// The event is dropped only when both the old and
														// the new name fail the extension filter. A rename
														// that takes a file into or out of the filtered
														// extension still reaches the listener.
														if (!IsFileExtensionAccepted (path) &&
															!IsFileExtensionAccepted (newPath))
															 return;
														(Controller as IFileListener).FileRenamed (file, newPath);
	}
	
															/// <summary>
															/// callback invoked when a File is created
															/// </summary>
															/// <param name="sender">primary object</param>
															/// <param name="args">additional information</param>
															public virtual void OnFileCreated (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
															Require.IsTrue (Controller is IFileListener);
															Require.IsTrue (sender is IFile);
															Require.IsTrue (args is SenderEventArgs);
															SenderEventArgs a = args as SenderEventArgs;
															if (!ApplyFilters (a.SenderId))	return;
															IFile file = sender as IFile;
															String path = file.Path;
															if (!IsFileExtensionAccepted (path)) return;
															(Controller as IFileListener).FileCreated (file);
	}
	
																/// <summary>
																/// callback invoked when a File is "soon" deleted
																/// </summary>
																/// <param name="sender">primary object</param>
																/// <param name="args">additional information</param>
																public virtual void OnFileDeleting (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																Require.IsTrue (Controller is IFileListener);
																Require.IsTrue (sender is IFile);
																Require.IsTrue (args is SenderEventArgs);
																SenderEventArgs a = args as SenderEventArgs;
																if (!ApplyFilters (a.SenderId))	return;
																IFile file = sender as IFile;
																String path = file.Path;
																if (!IsFileExtensionAccepted (path)) return;
																(Controller as IFileListener).FileDeleting (file);
	}
	
																	/// <summary>
																	/// callback invoked when a File is deleted
																	/// </summary>
																	/// <param name="sender">primary object</param>
																	/// <param name="args">additional information</param>
																	public virtual void OnFileDeleted (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																	Require.IsTrue (Controller is IFileListener);
																	Require.IsTrue (sender is IFile);
																	Require.IsTrue (args is SenderEventArgs);
																	SenderEventArgs a = args as SenderEventArgs;
																	if (!ApplyFilters (a.SenderId))	return;
																	IFile file = sender as IFile;
																	String path = file.Path;
																	if (!IsFileExtensionAccepted (path)) return;
																	(Controller as IFileListener).FileDeleted (file);
	}
	
																		/// <summary>
																		/// callback invoked when a File is "soon" moved
																		/// </summary>
																		/// <param name="sender">primary object</param>
																		/// <param name="args">additional information</param>
																		public virtual void OnFileMoving (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																		Require.IsTrue (Controller is IFileListener);
																		Require.IsTrue (sender is IFile);
																		Require.IsTrue (args is SenderEventArgs);
																		SenderEventArgs a = args as SenderEventArgs;
																		if (!ApplyFilters (a.SenderId))	return;
																		IFile file = sender as IFile;
																		String path = file.Path;
																		// Data is read with "as" and is not required to be a
																		// string here, so newPath is null when it is not.
																		// Only the old path is checked against the extension
																		// filter.
																		String newPath = (a.Data as string);
																		if (!IsFileExtensionAccepted (path)) return;
																		(Controller as IFileListener).FileMoving (file, newPath);
	}
	
																			/// <summary>
																			/// callback invoked when a File is moved
																			/// </summary>
																			/// <param name="sender">primary object</param>
																			/// <param name="args">additional information</param>
																			public virtual void OnFileMoved (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																			Require.IsTrue (Controller is IFileListener);
																			Require.IsTrue (sender is IFile);
																			Require.IsTrue (args is SenderEventArgs);
																			SenderEventArgs a = args as SenderEventArgs;
																			if (!ApplyFilters (a.SenderId))	return;
																			IFile file = sender as IFile;
																			String path = file.Path;
																			// As for Moving, newPath is null when Data is not a
																			// string, and only the old path decides whether the
																			// event passes.
																			String newPath = (a.Data as string);
																			if (!IsFileExtensionAccepted (path)) return;
																			(Controller as IFileListener).FileMoved (file, newPath);
	}
	
																				/// <summary>
																				/// callback invoked when a File is locked
																				/// </summary>
																				/// <param name="sender">primary object</param>
																				/// <param name="args">additional information</param>
																				public virtual void OnFileLocked (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																				Require.IsTrue (Controller is IFileListener);
																				Require.IsTrue (sender is IFile);
																				Require.IsTrue (args is SenderEventArgs);
																				SenderEventArgs a = args as SenderEventArgs;
																				// Lock and unlock events for files pass only through
																				// the sender filters, never the extension filter.
																				// The listener can therefore see locks on files
																				// whose other events are filtered out.
																				if (!ApplyFilters (a.SenderId))	return;
																				(Controller as IFileListener).FileLocked (sender as IFile);
	}
	
																					/// <summary>
																					/// callback invoked when a File is unlocked
																					/// </summary>
																					/// <param name="sender">primary object</param>
																					/// <param name="args">additional information</param>
																					public virtual void OnFileUnlocked (object
                                                               sender,
                                                               EventArgs
                                                                           args)	{
																					Require.IsTrue (Controller is IFileListener);
																					Require.IsTrue (sender is IFile);
																					Require.IsTrue (args is SenderEventArgs);
																					SenderEventArgs a = args as SenderEventArgs;
																					if (!ApplyFilters (a.SenderId))	return;
																					(Controller as IFileListener).FileUnlocked (sender as IFile);
	}
	
	
	
		/// <summary>
		/// Subscribe the IAccessManagerListener
		/// </summary>
		private void SubscribeIAccessManagerListener(object
                                                               sender) {
		// The listener is notified before the lifecycle handlers are added. The sender here is the
		// engine handed to the Subscribe callback, so the cast fails for anything else.
		Controller.EngineSubscribe ();
		EventReceiver eventReceiver  = EventReceiver.Get ((IEngine)sender);
		// Lifecycle events are registered without the Asynchronous flag or the listener's Control,
		// unlike folder and file events.
		eventReceiver.AddEvent ((int)EngineEvent.Disposing, new EventHandler (OnEngineDisposing));
		eventReceiver.AddEvent ((int)EngineEvent.Disposed, new EventHandler (OnEngineDisposed));
	}
	
	
		/// <summary>
		/// Subscribe the IFolderListener
		/// </summary>
		private void SubscribeIFolderListener(object
                                                        sender,
                                                        EventArgs
                                                                    args)	{
		EventReceiver eventReceiver  = EventReceiver.Get ((IEngine)sender);
		// Every folder event is registered with the Asynchronous flag and the listener's Control,
		// so Controller.Control must be available when subscription happens.
		eventReceiver.AddEvent((int)FolderEvent.Added, new EventHandler (OnFolderAdded), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Changed, new EventHandler (OnFolderChanged), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Renamed, new EventHandler (OnFolderRenamed), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Created, new EventHandler (OnFolderCreated), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Deleting, new EventHandler (OnFolderDeleting), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Deleted, new EventHandler (OnFolderDeleted), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Moved, new EventHandler (OnFolderMoved), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Moving, new EventHandler (OnFolderMoving), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Locked, new EventHandler (OnFolderLocked), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FolderEvent.Unlocked, new EventHandler (OnFolderUnlocked), Asynchronous, Controller.Control);
	}
	
	
	
	
		/// <summary>
		/// Subscribe the IFileListener
		/// </summary>
		private void SubscribeIFileListener(object
                                                      sender,
                                                      EventArgs
                                                                  args)	{
		EventReceiver eventReceiver  = EventReceiver.Get ((IEngine)sender);
		// Same registration pattern as the folder events. Each file event id is mapped to its own
		// handler.
		eventReceiver.AddEvent((int)FileEvent.Added, new EventHandler (OnFileAdded), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Changed, new EventHandler (OnFileChanged), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Renamed, new EventHandler (OnFileRenamed), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Created, new EventHandler (OnFileCreated), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Deleting, new EventHandler (OnFileDeleting), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Deleted, new EventHandler (OnFileDeleted), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Moved, new EventHandler (OnFileMoved), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Moving, new EventHandler (OnFileMoving), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Locked, new EventHandler (OnFileLocked), Asynchronous, Controller.Control);
		eventReceiver.AddEvent((int)FileEvent.Unlocked, new EventHandler (OnFileUnlocked), Asynchronous, Controller.Control);
	}
	        protected bool
                         ApplyFilters(SenderId
                                                             senderId)	{
			        // Every filter must accept the event's sender, so one refusal drops the event.
			        // An empty list accepts every sender.
			        foreach (ISenderFilter
                                                               filter in SenderFilters)
			             if (!filter.Accept(senderId)) return false;
			        return true;
	}
	        private bool
                         IsFileExtensionAccepted (String
                                                    path) {
			        // Path.GetExtension keeps the leading dot, and only the file's side is
			        // lowercased, so the filter must be written lowercase with its dot. With
			        // ".txt", "Report.TXT" gives ".txt" and passes, while "Report" gives "" and is
			        // dropped. A filter of ".TXT" or "txt" matches nothing. A null filter lets
			        // every path through.
			        return (m_fileExtensionFilter == null ||
			                Path.GetExtension(path).ToLower() == m_fileExtensionFilter);} }
} // namespace Calbelia.FileSystem.AccessManager
