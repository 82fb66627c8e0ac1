/*
 * Creates a Notes UI workspace COM object when constructed and calls it through reflection: each
 * member gets the object's runtime type and invokes a member by its string name. OpenDatabase,
 * CurrentDocument and the compose methods wrap what Notes returns in a new Database or Document.
 * That wrapper then holds its own COM reference, and this class keeps only the workspace object.
 * Dispose or the finalizer releases the workspace once. After that m_workspace is null, so any
 * further call throws on GetType.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
    /// <summary>
    /// Drives the Notes UI workspace through late binding. The Notes client must be registered
    /// under the ProgID below.
    /// </summary>
    public sealed class Workspace : IWorkspace
    {
        #region Constructor
        /// <summary>
        /// Nothing is cached here, so each call returns a separate instance and a separate COM
        /// object, and the caller must dispose each one.
        /// </summary>
        public static IWorkspace Create()
        {
            return new Workspace();
        }

        public Workspace()
        {
            // GetTypeFromProgID returns null when the ProgID is not registered. CreateInstance
            // then throws ArgumentNullException.
            Type workspaceObjectType = ComObjects.GetTypeFromProgID( WorkspaceProgId );
            m_workspace = Activator.CreateInstance( workspaceObjectType );
        }

        #endregion

        #region Fields

        /// <summary>
        /// Read only by the constructor, which resolves the class with it.
        /// </summary>
        private const string WorkspaceProgId = "Notes.NotesUIWorkspace";
        
        /// <summary>
        /// These names are matched only at run time by InvokeMember, so a misspelt name compiles
        /// and fails only when the call is made.
        /// </summary>
        private const string SetCurrentLocationMethodName = "SetCurrentLocation";
        private const string CurrentDocumentPropertyName = "CurrentDocument";
        private const string OpenDatabaseMethodName = "OpenDatabase";
        private const string ComposeDocumentMethodName = "ComposeDocument";
        /// <summary>
        /// These three form names go to ComposeDocument as its third argument, after the server and
        /// file.
        /// </summary>
        private const string MemoParam = "Memo";
        private const string ToDoParam = "To Do";
        private const string CalendarParam = "Calendar Entry";

        /// <summary>
        /// Owned by this instance, and null once Dispose has run.
        /// </summary>
        private object m_workspace;
 
        #endregion

        #region Destructor
        ~Workspace()
        {
            // Dispose(bool) ignores its flag, so the finalizer releases the COM object just as an
            // explicit Dispose does.
            Dispose( false );
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            Dispose( true );
            // This runs after the release, so the finalizer will not run for an object that is
            // already cleaned up.
            GC.SuppressFinalize( this );
        }
        #endregion

        #region Methods

        #region Private Methods
        private void Dispose( bool disposing )
        {
            // This check makes a second Dispose, including the finalizer after an explicit call,
            // do nothing.
            if( m_workspace != null )
            {
                ComObjects.ReleaseComObject( m_workspace );
                m_workspace = null;
            }
        }
        #endregion

        #endregion

        #region IWorkspace Members
        public void SetCurrentLocation( string location )
        {
            // The type is fetched on every call rather than cached, and after Dispose this line
            // throws.
            Type type = m_workspace.GetType();

            // Any return value from Notes is thrown away, and the location is passed unchanged.
            type.InvokeMember(
                SetCurrentLocationMethodName, 
                BindingFlags.InvokeMethod, 
                null, 
                m_workspace, 
                new object[] { location } );

        }

        public IDatabase OpenDatabase( string mailServer, string mailFile )
        {
            Type workspaceType = m_workspace.GetType();

            // The returned Database takes ownership of the COM object. The six arguments are
            // positional: server, file, then two empty strings and two false flags.
            return new Database( workspaceType.InvokeMember(
                OpenDatabaseMethodName,
                BindingFlags.InvokeMethod,
                null,
                m_workspace, 
                new object[] { mailServer, mailFile, string.Empty, string.Empty, false, false } ) );
        }

        /// <summary>
        /// Each access wraps a new COM reference in a new Document, and each one needs its own
        /// Dispose.
        /// </summary>
        public IDocument CurrentDocument
        {
            get	
            { 
                // Each read makes a new InvokeMember call, so two reads can give different
                // documents if the current document changes between them.
                Type workspaceType = m_workspace.GetType();

                return new Document( workspaceType.InvokeMember(
                                    CurrentDocumentPropertyName, 
                                    BindingFlags.GetProperty, 
                                    null, 
                                    m_workspace, 
                                    new object[] {} ) );
            }
        }

        /// <summary>
        /// All three compose methods call ComposeDocument and differ only in the form name and
        /// trailing arguments; the memo call passes none. The caller owns the returned Document.
        /// </summary>
        public IDocument ComposeMemoDocument( string mailServer, string mailFile )
        {
            Type workspaceType = m_workspace.GetType();

            return new Document( workspaceType.InvokeMember(
				ComposeDocumentMethodName, 
				BindingFlags.GetProperty, 
				null, 
				m_workspace, 
				new object[] 
			    { 
                    mailServer, 
                    mailFile, 
                    MemoParam 
			    } ) );
        }

        public IDocument ComposeTaskDocument( string mailServer, string mailFile )
        {
            Type workspaceType = m_workspace.GetType();

            // After the form name come two 500 values, passed by position; the calendar call
            // passes the same pair.
            return new Document( workspaceType.InvokeMember(
                                    ComposeDocumentMethodName, 
                                    BindingFlags.GetProperty, 
                                    null, 
                                    m_workspace, 
                                    new object[] 
			                        { 
                                        mailServer, 
                                        mailFile, 
                                        ToDoParam, 500, 500 
			                        } ) );
        }

        public IDocument ComposeCalendarDocument( string mailServer, string mailFile )
        {
            Type workspaceType = m_workspace.GetType();

            // This differs from ComposeTaskDocument only in the form name.
            return new Document( workspaceType.InvokeMember(
                                    ComposeDocumentMethodName, 
                                    BindingFlags.GetProperty, 
                                    null, 
                                    m_workspace, 
                                    new object[] 
			                        { 
                                        mailServer, 
                                        mailFile, 
                                        CalendarParam, 500, 500 } ) );
        }
        #endregion
    }
}
