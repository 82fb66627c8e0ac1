using System;
using System.Collections;
using System.Threading;
using Calbelia.ApplicationInterfacers;
using Calbelia.ApplicationInterfacers.LexiconsApp;
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.Lexicons;


namespace Calbelia.Pen.Lexicons
{

	/// <summary>
	/// Lexicon manager.
	/// </summary>
	public class LexiconsManager
	{

		/// <summary>
		/// Gets a manager.
		/// </summary>
		/// <returns>Lexicons manager</returns>
		public static LexiconsManager GetManager()
		{
			// The manager is created on the first call, and its constructor starts the background
			// refresh.
			if (m_manager == null)
				m_manager = new LexiconsManager();

			return m_manager;
		}


		/// <summary>
		/// Gets the IO software lexicon.
		/// </summary>
		public ILexicon IoSoftwareLexicon
		{
            get { return RefreshIoSoftwareLexicon(); }
		}

		/// <summary>
		/// Gets the keywords lexicon.
		/// </summary>
		public ILexicon KeyWordsLexicon
		{
            get { return RefreshKeyWordsLexicon(); }
		}

		/// <summary>
		/// Gets the applications manager.
		/// </summary>
		/// <value>Applications manager</value>
		public ApplicationsManager ApplicationsManager
		{
			get
			{
				return ApplicationsManager.GetManager();
			}
		}


		/// <summary>
		/// Gets the lexicons.
		/// </summary>
		/// <value>The lexicons.</value>
		public  ILexicon[] Lexicons
		{
			get
			{
				// Blocks until a running refresh has finished, so the list is never built from
				// half-loaded lexicons. The order is IO software, keywords, then the third-party
				// lexicons.
				m_updated.WaitOne();
				Log.MethodEntry();
				
				ArrayList lexList = new ArrayList();

				lexList.Add(m_ioSoftwareLexicon);
				lexList.Add(m_keyWordsLexicon);
				lexList.AddRange(m_lexicons.Values);

				Log.MethodEnd(lexList.Count + " lexicons");
				
				return (ILexicon[])lexList.ToArray(typeof(ILexicon));
			}
		}



		/// <summary>
		/// Refreshes lexicons.
		/// </summary>
		public void Refresh()
		{
			Log.MethodEntry();

			// Wait update finishes of finishes
			m_updated.WaitOne();
            // Runs on the calling thread rather than the refresh thread, and returns only after
            // all lexicons are reloaded.
            DoRefresh();
		}


		/// <summary>
		/// Determines whether [is in lexicons] [the specified word].
		/// </summary>
		/// <param name="word">The word.</param>
		/// <returns><c>true</c> if [is in lexicons] [the specified word]; otherwise, <c>false</c>.</returns>
		public bool IsInLexicons(string word)
		{
			Log.MethodEntry(word);

			// Stops at the first lexicon that holds the word. Each call first waits, through
			// Lexicons, for any refresh in progress.
			foreach (ILexicon lexicon in Lexicons)
			{
				if (lexicon.IsInLexicon(word))
				{
					Log.MethodEnd("true");
					return true;
				}
			}
			
			Log.MethodEnd("false");
			return false;
		}


		/// <summary>
		/// Gets the last import date.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		public DateTime GetLastImportDate(ApplicationName applicationName)
		{
			Log.MethodEntry();
			IApplicationWrapper wrapper = ApplicationsManager[applicationName];

			// Applications without a serializable lexicon wrapper report DateTime.MinValue.
			if (wrapper != null && wrapper is ISerializableLexiconsAppWrapper)
			{
				return ((wrapper as ISerializableLexiconsAppWrapper).LexiconsLastImportTime);
			}

			return DateTime.MinValue;
		}


		/// <summary>
		/// Imports the lexicons.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		public void ImportLexicons(ApplicationName applicationName)
		{
			Log.MethodEntry(applicationName);

			ILexicon[] lexicons = new ILexicon[0];

			IApplicationWrapper wrapper = ApplicationsManager[applicationName];

			if (wrapper != null && wrapper is ISerializableLexiconsAppWrapper)
			{
				// On failure the error is logged and lexicons stays empty, so the table is left as
				// it was. The wrapper is disposed either way.
				try
				{
					(wrapper as ISerializableLexiconsAppWrapper).ImportLexicons();
					lexicons = (wrapper as ILexiconsAppWrapper).Lexicons;
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
				finally
				{
					(wrapper as ILexiconsAppWrapper).Dispose();
				}
			}

			// Entries are keyed by Id. A re-import replaces lexicons with the same Id and keeps
			// all others, whereas a refresh clears the table first.
			lock (m_lexicons.SyncRoot)
			{
				foreach (ILexicon lexicon in lexicons)
				{
					m_lexicons[lexicon.Id] = lexicon;
				}
			}
		}
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LexiconsManager"/> class.
		/// </summary>
		private LexiconsManager()
		{
			m_lexicons = Hashtable.Synchronized(new Hashtable());
			// Both IO lexicons are created before the refresh thread starts.
			m_ioSoftwareLexicon = Lexicon.Create(IoSoftwareLexiconId);
			m_keyWordsLexicon = Lexicon.Create(KeyWordsLexiconId);
			// Starts unset so that Lexicons blocks until the first refresh completes.
			m_updated = new ManualResetEvent(false);

			// First time, begin to refresh lexicons
			BeginRefresh();
		}


		/// <summary>
		/// Begins to refresh lexicons in a thread.
		/// </summary>
		private void BeginRefresh()
		{
			Log.MethodEntry();

			Thread refreshThread = new Thread(new ThreadStart(DoRefresh));
			refreshThread.Name = "Lexicons updater";
			refreshThread.Start();
		}


		/// <summary>
		/// Adds a word in the IO lexicon.
		/// </summary>
		/// <param name="word">Word to add.</param>
		public void AddWord(string word)
		{
            ILexicon lexicon;
			// The getter below locks the same object on this thread. Monitor locks are re-entrant,
			// so this does not deadlock.
			lock (m_ioSoftwareLexiconLock)
			{
                Log.MethodEntry(word);
                
                // Reload the Software Lexicon before adding the word to avoid to erase others words added
                // before
                lexicon = this.IoSoftwareLexicon;

                // Add word to the lexicon
                lexicon.AddWord(word);

                // Save the lexicon
                LexiconSerializer.Save(lexicon, LexiconsConfiguration.GetIOLexiconPath(lexicon.Id.Name));
			}
		}

		/// <summary>
		/// Adds a list of words in the IO lexicon.
		/// </summary>
		/// <param name="words">Words to add.</param>
		public void AddWords(string[] words)
		{
            ILexicon lexicon;
            lock (m_ioSoftwareLexiconLock)
            {
                // words must not be null, since Length is read before anything else.
                Log.MethodEntry(words.Length);
                
                // Reload the Software Lexicon before adding the word to avoid to erase others words added
                // before
                lexicon = this.IoSoftwareLexicon;

                // Add word to the lexicon
                lexicon.AddWord(words);

                // Save the lexicon
                LexiconSerializer.Save(lexicon, LexiconsConfiguration.GetIOLexiconPath(lexicon.Id.Name));
			}
		}


		/// <summary>
		/// Adds a key word in the IO lexicon.
		/// </summary>
		/// <param name="word">Word to add.</param>
		public void AddKeyWord(string word)
		{
            ILexicon lexicon;
            lock (m_keyWordsLexiconLock)
            {
                Log.MethodEntry(word);

                // Reload the Keywords Lexicon before adding the word to avoid to erase others words added
                // before
                lexicon = this.KeyWordsLexicon;

                // Add word to the lexicon
                lexicon.AddWord(word);

                // Save the lexicon
                LexiconSerializer.Save(lexicon, LexiconsConfiguration.GetIOLexiconPath(lexicon.Id.Name));
            }
		}

		/// <summary>
		/// Adds a list of key words in the IO lexicon.
		/// </summary>
		/// <param name="words">Words to add.</param>
		public void AddKeyWords(string[] words)
		{
            ILexicon lexicon;
			lock (m_keyWordsLexiconLock)
			{
				Log.MethodEntry(words.Length);

				// Reload the Keywords Lexicon before adding the word to avoid to erase others words added
                // before
                lexicon = this.KeyWordsLexicon;

                // Add word to the lexicon
                lexicon.AddWord(words);

                // Save the lexicon
                LexiconSerializer.Save(lexicon, LexiconsConfiguration.GetIOLexiconPath(lexicon.Id.Name));
			}
		}

		/// <summary>
		/// Do a refresh.
		/// </summary>
		private void DoRefresh()
		{
			Log.MethodEntry();

            // From here until Set, readers of Lexicons wait while the lexicons are reloaded.
            m_updated.Reset();
			RefreshIoSoftwareLexicon();
			RefreshKeyWordsLexicon();
			RefreshThirdPartiesLexicons();
            m_updated.Set();
		}

		private void RefreshThirdPartiesLexicons()
		{
			lock (m_lexicons.SyncRoot)
			{
				Log.MethodEntry();
				// The table is cleared before refilling, so the lexicons of applications switched
				// off since the last refresh are dropped.
				m_lexicons.Clear();

				foreach (ILexicon lexicon in ThirdPartiesLexicons)
				{
					m_lexicons[lexicon.Id] = lexicon;
				}
			}
		}



		private ILexicon[] ThirdPartiesLexicons
		{
			get
			{
				Log.MethodEntry();

				ArrayList lexList = new ArrayList();
				
				// Reads the settings file on each call. Only applications with UseLexicons set
				// contribute.
				foreach (LexiconsApplication application in LexiconsConfiguration.LexiconsConfig.LexiconsApplications)
				{
					if (application.UseLexicons)
					{
						lexList.AddRange(GetLexicons(application.Name));
					}
				}

				Log.MethodEnd(lexList.Count);
				
				return (ILexicon[])lexList.ToArray(typeof(ILexicon));
			}
		}

		private ILexicon[] GetLexicons(ApplicationName applicationName)
		{
			Log.MethodEntry(applicationName);

			ILexicon[] lexicons = new ILexicon[0];

			IApplicationWrapper wrapper = ApplicationsManager[applicationName];

			// Only lexicon wrappers are read, and serializable ones fill their lexicons first. Any
			// failure is logged and yields an empty array, and the wrapper is disposed either way.
			if (wrapper != null && wrapper is ILexiconsAppWrapper)
			{
				try
				{
					if (wrapper is ISerializableLexiconsAppWrapper)
					{
						(wrapper as ISerializableLexiconsAppWrapper).FillLexicons();
					}

					lexicons = (wrapper as ILexiconsAppWrapper).Lexicons;
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
				finally
				{
					(wrapper as ILexiconsAppWrapper).Dispose();
				}
			}

			Log.MethodEnd(lexicons.Length);
			return lexicons;
		}

		private static Log Log = new Log();
		
		private static LexiconsManager m_manager;
		
        private ManualResetEvent m_updated;

		private Hashtable m_lexicons;

		private ILexicon m_ioSoftwareLexicon;

		private ILexicon m_keyWordsLexicon;

		private readonly object m_ioSoftwareLexiconLock = new object();

		private readonly object m_keyWordsLexiconLock = new object();

        private ILexicon RefreshIoSoftwareLexicon()
		{
            lock (m_ioSoftwareLexiconLock)
            {
                Log.MethodEntry();
                m_ioSoftwareLexicon = LoadIoLexicon(IoSoftwareLexiconId);
                
                return m_ioSoftwareLexicon;
            }
		}

        private ILexicon RefreshKeyWordsLexicon()
		{
            lock (m_keyWordsLexiconLock)
            {
                Log.MethodEntry();
                m_keyWordsLexicon = LoadIoLexicon(KeyWordsLexiconId);
                
                return m_keyWordsLexicon;
            }
		}

        private ILexicon LoadIoLexicon(LexiconId id)
		{
			Log.MethodEntry();
			// A new lexicon is built each time. When the load gives null, it stays empty.
			ILexicon lexicon = Lexicon.Create(id);
			
			StringSet lexiconWords = LexiconSerializer.Load(id.Path);
			if (lexiconWords != null)
			{
				lexicon.Words.Add(lexiconWords);
			}

			return lexicon;
		}

		/// <summary>
		/// Id for IO software lexicon.
		/// </summary>
		/// <value>The IO software lexicon id.</value>
		public static LexiconId IoSoftwareLexiconId
		{
			get
			{
				// A new id is built on each access. Its path is LocalApplicationData joined with
				// "IoSoftwareLexicon.xml".
				string lexiconPath = LexiconsConfiguration.GetIOLexiconPath(LexiconsConfiguration.IoSoftwareLexiconName);
				return new LexiconId(LexiconType.CustomDictionary, LexiconOwner.IOSoftware, lexiconPath, LexiconsConfiguration.IoSoftwareLexiconName);
			}
		}
		
		/// <summary>
		/// Gets the key words lexicon id.
		/// </summary>
		/// <value>The key word lexicon id.</value>
		public static LexiconId KeyWordsLexiconId
		{
			get
			{
				// The path is LocalApplicationData joined with "Keywords.xml", and the type is
				// KeywordDictionary rather than CustomDictionary.
				string lexiconPath = LexiconsConfiguration.GetIOLexiconPath(LexiconsConfiguration.KeywordsLexiconName);
				return new LexiconId(LexiconType.KeywordDictionary, LexiconOwner.IOSoftware, lexiconPath, LexiconsConfiguration.KeywordsLexiconName);
			}
		}
	}
}
