namespace Calbelia.Lexicons
{
	using System;

	using Calbelia.Collections;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Log;
	
	/// <summary>
	/// The medium and concrete implementation of a lexicon.
	/// </summary>
	/// <remarks>
	/// This object delegates to a concrete implementation composed by a StringSet.
	/// </remarks>
	public class Lexicon : ILexicon
	{
		#region Log
		private static Log Log					= new Log();
		#endregion
		
		#region private variables
		private StringSet	m_words				= null;
		private LexiconId	m_id				= null;
		#endregion

		#region -- Static services
		/// <summary>
		/// Create an instance of a Lexicon
		/// </summary>
		// NOTE:	We need no return an ILexicon when we need to return the interface. Yeah, you're right
		//			That's exactly what we need to do: we want to create an instance of a very specialized
		//			class (hence over-contrained) to be the ILexicon contract implementation. In other 
		//			words, we are creating a contract with a specific contract enabler.
		public static ILexicon Create(LexiconId id)
		{
			// The id's text form doubles as the description.
			return new Lexicon(id, new StringSet(), id.ToString());			
		}
		#endregion

		/// <summary>
		/// hidden constructor 
		/// </summary>
		/// <param name="id">the unique id of a lexicon in the lexicons api</param>
		/// <param name="words">the set of words</param>
		private Lexicon(LexiconId id, StringSet words, string description)
		{
			Require.IsNotNull(id,			"id");
			Require.IsNotNull(words,		"words");

			Id							= id;
			Description					= description;
			m_words						= words;
		}		
		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns>The string containing its values</returns>
		public override string ToString()
		{
			return string.Format("({0})", Id.ToString());
		}
		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj">the other lexicon</param>
		/// <returns>True if same of false</returns>
		public override bool Equals(Object obj)
		{
			Require.IsNotNull(obj,			"obj");

			if (! (obj is ILexicon))		return false;
			return Equals(obj as ILexicon);
		}
		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj">the other lexicon</param>
		/// <returns>True if same of false</returns>
		public bool Equals(ILexicon obj)
		{
			Require.IsNotNull(obj,			"obj");

			// The reference check never fails here, because Require already rejected null.
			return	! Object.ReferenceEquals(obj, null) &&
					Id.Equals(obj.Id);
		}
		/// <summary>
		/// Hashcode override
		/// </summary>
		/// <returns>the Hashcode</returns>
		public override int GetHashCode()
		{
			// Hashes the same text as ToString, which depends only on Id, so it stays consistent
			// with Equals.
			return ToString().GetHashCode();
		}
		/// <summary>
		/// Get/Set a Lexion Id
		/// </summary>
		public LexiconId Id
		{
			get							{ return m_id; }
			set							
			{ 
				Require.IsNotNull(value,"value");
				m_id = value;					
			}
		}
		/// <summary>
		/// Share the words
		/// </summary>
		public StringSet Words
		{
			get							
			{
				return m_words;
			}
			set
			{
				Require.IsNotNull(value, "value");
				m_words = value;
			}
		}
		
		private string m_description = string.Empty;
		/// <summary>
		/// Lexicon description
		/// </summary>
		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description		= value;
			}
		}
	
		/// <summary>
		/// Add a word.
		/// </summary>
		/// <param name="word">The word to add in the lexicon.</param>
		public void AddWord(string word)
		{
			if (word.Trim().Length > 0)					Add(word);
		}
		/// <summary>
		/// Add a set of words.
		/// </summary>
		/// <param name="words">The words to add in the lexicon.</param>
		public void AddWord(string[] words)
		{
			if (!(words == null))
				foreach(string word in words)
					AddWord(word);
		}
		/// <summary>
		/// Remove a word
		/// </summary>
		/// <param name="word">The word to remove from the lexicon.</param>
		public void RemoveWord(string word)
		{
			if (word.Trim().Length > 0 && Contains(word))
				Remove(word);
		}
		/// <summary>
		/// Replace a word
		/// </summary>
		/// <param name="word">The word to replace inside the lexicon.</param>
		public void ReplaceWord(string word)
		{
			if (word.Trim().Length > 0)					Replace(word);
		}
		/// <summary>
		/// Check if a word is in the lexicon.
		/// </summary>
		/// <param name="word">The word to test for contains in the lexicon.</param>
		/// <returns>True if the word is in the lexicon, false otherwize.</returns>
		public bool IsInLexicon(string word)
		{
			if (word.Trim().Length <= 0)				return false;
			return Contains(word);
		}
		/// <summary>
		/// Return the number of element in the lexicon.
		/// </summary>
		public int NbOfWords
		{
			get									
			{
				return Count;
			}
		}
		/// <summary>
		/// Check if a word is in the lexicon.
		/// </summary>
		/// <param name="word">The word to test for contains in the lexicon.</param>
		/// <returns>True if the word is in the lexicon, false otherwize.</returns>
		private bool Contains(string word)
		{
			Require.IsNotEmpty(word, "word");

			string[] candidates			= BuildCandidates(word);
			return ContainsOne(candidates);
		}
		/// <summary>
		/// Create a set of higher level words to query in the lexicon.
		/// </summary>
		/// <param name="word">The word to query in the lexicon.</param>
		/// <returns>an array of strings.</returns>
		private string[] BuildCandidates(string word)
		{
			Require.IsNotEmpty(word, "word");

			try
			{
				word					= word.Trim();
				if (word.Length > 0)
				{
					string down			= word.ToLower();
					// Example: "HELLO" gives down "hello", up "Hello", upper "HELLO".
					string up			= down.Substring(0, 1).ToUpper() + down.Substring(1);
					string upper		= word.ToUpper();
					// A lowercase query matches only the lowercase entry, a capitalised one also
					// matches lowercase, and an all-caps one matches all three; any other mix
					// matches only itself exactly.
					if (word.Equals(down))				return new string[] { down };
					// A single-letter word equal to both up and upper returns here before the
					// uppercase case is reached.
					if (word.Equals(up))				return new string[] { down, up };
					if (word.Equals(upper))				return new string[] { down, up, upper };									
					else								return new string[] { word };
				}
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
			// Reached only after an exception, or when the word is blank once trimmed; an empty
			// candidate list makes Contains false.
			return new string[] {};
		}
		/// <summary>
		/// Check if at least one of the candidates are in the lexicon.
		/// </summary>
		/// <param name="candidates">The set of candidates words to test in the lexicon.</param>
		/// <returns>True if at least one of the candidate is in the lexicon, false otherwize.</returns>
		private bool ContainsOne(string[] candidates)
		{
			foreach(string candidate in candidates)
				if (m_words.Contains(candidate))		return true;

			return false;
		}
		/// <summary>
		/// Get the number of elements in the lexicon.
		/// </summary>
		private int Count
		{
			get				{ return m_words.Count; }
		}
		/// <summary>
		/// Add a word and its variations in the lexicon.
		/// </summary>
		/// <param name="word">the word to add</param>
		private void Add(string word)
		{
			Require.IsNotEmpty(word,"word");

			try
			{
				word						= word.Trim();
				// Contains already accepts a more general stored form, so a capitalised word is
				// not added when its lowercase form exists.
				if ( !Contains(word) && word.Length > 0 )
				{
					string up_iSecond		= word.Substring(0, 1).ToUpper() + word.Substring(1);
					// A newly added, more general form replaces the capitalised and all-caps forms
					// it covers, so the set keeps one entry per variant family.
					if ( m_words.Contains(up_iSecond) )	m_words.Remove(up_iSecond);
					if ( m_words.Contains(word.ToUpper()) )	m_words.Remove(word.ToUpper());
					m_words.Add(word);
				}
			} catch (Exception ex) {
				Log.Error(ex);
			}
		}	
		/// <summary>
		/// Remove a word.
		/// </summary>
		/// <param name="word">The word to remove</param>
		private void	Remove(string word)
		{
			Require.IsNotEmpty(word,"word");

			word							= word.Trim();
			if (word.Length > 0)			m_words.Remove(word);
		}	
		/// <summary>
		/// Replace a word.
		/// </summary>
		/// <param name="word">The word to replace</param>
		/// <example>
		/// <code>
		/// Lexicon.Replace("hello");
		/// </code>
		/// </example>
		/// <see cref="Lexicon.Remove"/>
		/// <see cref="Lexicon.Add"/>
		private void	Replace(string word)
		{
			Require.IsNotEmpty(word,"word");

			// Contains can be true through a variant while Remove deletes only the exact trimmed
			// word; Add then adds the word and drops its capitalised and all-caps forms.
			if (Contains(word))
				Remove(word);

			Add(word);
		}
	}
}
