/*
 * Lexicon contract with an id, description, word set, single and batch additions, removal,
 * replacement, lookup and a word count.
 */
using Calbelia.Collections;

namespace Calbelia.Lexicons
{
	/// <summary>
	/// Spell checking custom lexicon
	/// </summary>
	public interface ILexicon
	{
		//===================================================
		// Properties, Indexers
		//===================================================
		LexiconId Id
		{
			get;
			set;
		}

		StringSet Words
		{
			get;
			set;
		}

		string Description
		{
			get;
			set;
		}

		//===================================================
		// Methods
		//===================================================
		
		void AddWord(string word);
        void AddWord(string[] words);
		void RemoveWord(string word);
		void ReplaceWord(string word);
		bool IsInLexicon(string word);
		int	NbOfWords
		{
			get;
		}
	}

	/// <summary>
	/// Values 0 to 2 match ApplicationName in name and number, but value 3 does not, so a cast
	/// between the two enums maps it to a different member.
	/// </summary>
	public enum LexiconOwner : uint
	{
		MicrosoftWord = 0,
		MicrosoftOutlook = 1,
		LotusNotes = 2,
		IOSoftware = 3
	}

	public enum LexiconType : uint
	{
		CustomDictionary = 0,
		AddressBook = 1,
		KeywordDictionary = 2
	}
}
