using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Collections;
using System.IO;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// SearchController
	/// </summary>
	public sealed class SearchController
	{
		Server m_server = new Server();

		/// <summary>
		/// Initializes a search in all .pen files in and under 'pathName'.
		/// </summary>
		/// <param name="pathName"></param>
		public SearchController(string pathName)
		{
			// Resolving to a full path first gives the folder an absolute name.
			DirectoryInfo dirInfo = new DirectoryInfo(pathName);
			// The Folder setter clears ExploreFirst, so it is set again on the next line.
			Configuration.Folder = Factory.CreateFolder(dirInfo.FullName);
			// A folder built from a path has no documents yet, so it must be explored before
			// visiting.
			m_server.ExploreFirst = true;
		}
		/// <summary>
		/// Initializes a search in all .pen files in and under 'folder'.
		/// </summary>
		/// <param name="folder">The folder to be searched.</param>
		public SearchController(IFolder folder)
		{
			// A supplied folder already holds its documents and can be counted directly.
			Configuration.Folder = folder;
			m_server.ExploreFirst = false;
		}
		/// <summary>
		/// The collection of results.
		/// </summary>
		public ArrayList Results
		{
			get {return m_server.Results;}
		}
		/// <summary>
		/// Specifies whether to use an abstract or optimized model
		/// for loading documents to be searched in the search algorithm.
		/// </summary>
		public ModelType LoadingModel
		{
			get {return m_server.LoadingModel;}
			set {m_server.LoadingModel = value;}
		}
		/// <summary>
		/// Provides access to the configuration of the search.
		/// </summary>
		public IConfiguration Configuration		// choix de découpler le post-it de sa réalisation
		{
			// Configuration and Execution are two views of the same server.
			get {return m_server;}
		}
		/// <summary>
		/// Provides acces to the execution of the search.
		/// </summary>
		public IExecution Execution
		{
			get {return m_server;}
		}
	}
}
