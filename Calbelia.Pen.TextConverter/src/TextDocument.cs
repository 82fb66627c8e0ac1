using System;
using System.Collections;
using Log = Calbelia.Diagnostics.Log.Log;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
  /// <summary>
  /// Summary description for TextDocument.
  /// </summary>
// ReSharper disable PossibleMultipleEnumeration
	public class TextDocument
	{
		/// <summary>
		/// One entry per character; consecutive entries share the same TextItem when they belong to
		/// one word, so a word's characters are a run of identical references.
		/// </summary>
		private ArrayList					m_textItems;
		private IDocument					m_document;
		/// <summary>
		/// Keys are page indexes touched by Delete or Insert; only the key's presence matters.
		/// </summary>
		private Hashtable					m_correctedPages;

		static Log Log = new Log();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TextDocument"/> class.
		/// </summary>
		/// <param name="document">The document ivolved.</param>
		/// <param name="wholeText">The whole text.</param>
		public TextDocument(IDocument document, string wholeText) : this()
		{
			m_document			= document;
			m_correctedPages	= new Hashtable();

			if (document != null)
			{
				Initialize(wholeText);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextDocument"/> class.
		/// </summary>
		protected TextDocument()
		{
			m_textItems = new ArrayList();
		}


		/// <summary>
		/// Gets the number of characters.
		/// </summary>
		public int Length
		{
			get
			{
				return m_textItems.Count;
			}
		}

		/// <summary>
		/// Gets a character's <see cref="TextItem"/> at a specific position.
		/// </summary>
		public TextItem this[int index]
		{
			get
			{
				// An index past the end is clamped to the last item; an empty list still throws.
				return m_textItems[Math.Min(index, m_textItems.Count - 1)] as TextItem;
			}
		}

		/// <summary>
		/// Get the page index of the character at the specified position.
		/// </summary>
		/// <param name="index">The position index.</param>
		public int GetPageIndexAt(int index)
		{
			if (m_textItems.Count == 0)
			{
				return 0;
			}

			return this[index].PageIndex;
		}

		/// <summary>
		/// Removes all valid character from the text, corresponding to the given selection.
		/// </summary>
		/// <param name="selection">The selection.</param>
		public TextItem[] Delete(TextSelectionInfo selection)
		{
			Log.MethodEntry(selection);

			if (selection.Length == 0 ||
				m_textItems.Count == 0)
			{
				return new TextItem[0];
			}

			TextItem[] deletedTextItems = new TextItem[selection.Length];
			// Walks backwards so removing an entry never shifts the positions still to be visited.
			for (int index = selection.LastCharIndex; index >= selection.FirstCharIndex; index--)
			{
				TextItem item = this[index];
				// Position within the word is the distance from the start of this item's run, e.g.
				// run starting at 7 and index 9 gives character 2.
				int itemStartIndex = GetItemStartIndex(index);
				item.Text = item.Text.Remove(index - itemStartIndex, 1);
				// If the whole string becomes an empty string, we need to add an empty string as the first candidate
				if (item.Text.Length == 0)
				{
					// An emptied word still needs a top candidate, otherwise its old recognized
					// text would stay first.
					item.WordSegment.Candidates.Insert(0, Factory.CreateRecognitionCandidate(string.Empty, 1));
				}
				m_textItems.RemoveAt(index);
				m_correctedPages[item.PageIndex] = true;
				// Result is ordered from first to last selected character although it is filled in
				// reverse.
				deletedTextItems[index - selection.FirstCharIndex] = item;
			}

			return deletedTextItems;
		}

		/// <summary>
		/// Insert characters to the text.
		/// </summary>
		/// <param name="selection">The selection.</param>
		/// <param name="parentItem">The parent item.</param>
		public void Insert(TextSelectionInfo selection, TextItem parentItem)
		{
			Log.MethodEntry(selection);

			if (selection.Length == 0)
			{
				return;
			}

			if (parentItem == null)
			{
				Insert(selection);
				return;
			}

			DoInsert(selection, parentItem);
		}

		/// <summary>
		/// Insert characters to the text.
		/// </summary>
		/// <param name="selection">The selection.</param>
		public void Insert(TextSelectionInfo selection)
		{
			Log.MethodEntry(selection);

			if (selection.Length == 0)
			{
				return;
			}

            // With no text, a new item on page 0 with a fresh segment receives the characters.
            var parentItem = m_textItems.Count == 0
                ? new TextItem(0, Factory.CreateRecognitionSegment())
                : this[selection.FirstCharIndex];

		    DoInsert(selection, parentItem);
		}

		/// <summary>
		/// Validates the current modification information maintained by the current instance to corrected strokes' candidates.
		/// </summary>
		public void ValidateCorrections()
		{
			Log.MethodEntry();

			if (m_correctedPages.Count == 0)
			{
				return;
			}

			TextItem latestItem			= null;
			int		 latestPageIndex	= -1;
			Hashtable wholeStrings		= new Hashtable();
			foreach (TextItem item in m_textItems)
			{
				// Each word is processed once per run of shared references; a run split by another
				// item would be processed again.
				if (item != latestItem)
				{
					IRecognitionSegment segment = item.WordSegment;
					if (item.PageIndex != latestPageIndex)
					{
						latestPageIndex					= item.PageIndex;
						wholeStrings[latestPageIndex]	= string.Empty;
					}
					if (segment.Candidates.Count == 0 ||
						item.Text != segment.Candidates[0].Text)
					{
						// The edited text becomes the new top candidate; earlier candidates stay
						// below it.
						segment.Candidates.Insert(0, Factory.CreateRecognitionCandidate(item.Text, 1));
					}
					wholeStrings[latestPageIndex]	= (string)wholeStrings[latestPageIndex] + item.Text;
					latestItem						= item;
				}
			}
			// Cleared before the page sync, so a later call does nothing until another edit.
			m_correctedPages.Clear();

			// Synchronize page strings
			{
				for (int pageIndex = 0; pageIndex < m_document.Pages.Count; pageIndex++)
				{
					if (m_document.Pages[pageIndex].Areas.Drawing != null)
					{
						IArea area = m_document.Pages[pageIndex].Areas.Drawing;
						// Every page with a drawing area gets exactly one whole-page candidate;
						// pages without words get an empty string.
						area.Segment.Candidates.Clear();
						if (wholeStrings[pageIndex] != null)
						{
							area.Segment.Candidates.Add(Factory.CreateRecognitionCandidate((string) wholeStrings[pageIndex], 1));
							area.CustomAttributes[CustomAttributeName] = (string)wholeStrings[pageIndex];
						}
						else
						{
							area.Segment.Candidates.Add(Factory.CreateRecognitionCandidate(string.Empty, 1));
							area.CustomAttributes[CustomAttributeName] = string.Empty;
						}
					}
				}
			}

		}
		
		private void Initialize(string wholeText)
		{
			// Cursor into wholeText, which must contain every recognized word character in order;
			// characters between them are attached to the preceding word.
			int index = 0;
			for (int pageIndex = 0; pageIndex < m_document.Pages.Count; pageIndex++)
			{
				IPage page = m_document.Pages[pageIndex];
				IArea drawingArea = page.Areas.Drawing;
                if (drawingArea != null)
                {
                    foreach (IRecognitionSegment line in drawingArea.Segment.SubSegments)
                    {
                        foreach (IRecognitionSegment word in line.SubSegments)
                        {
                            TextItem preferredItem = new TextItem(pageIndex, word);
                            if (word.Candidates.Count != 0)
                            {
                                string wordString = word.Candidates[0].Text;
                                if (wordString.Length != 0)
                                {
                                    string strings = wordString;
                                    for (int wordIndex = 0; wordIndex < strings.Length; wordIndex++)
                                    {
                                        char wordChar = strings[wordIndex];
                                        // A character not found ahead in wholeText runs the cursor
                                        // to its end and returns early.
                                        while (wordChar != wholeText[index])
                                        {
                                            // Extra characters such as spaces join the previous
                                            // word; with no previous item they go to a new item.
                                            TextItem lastItem = m_textItems.Count == 0
                                                ? new TextItem(pageIndex, Factory.CreateRecognitionSegment())
                                                : this[m_textItems.Count - 1];
                                            lastItem.Text += wholeText[index];
                                            m_textItems.Add(lastItem);
                                            index++;
                                            if (index >= wholeText.Length)
                                            {
                                                return;
                                            }
                                        }
                                        m_textItems.Add(preferredItem);
                                        index++;
                                    }
                                }
                            }
                        }
                    }
                }
			}

		    // Trailing characters of wholeText after the last word go to the last item, or to a
		    // new page-0 item.
		    while (m_textItems.Count < wholeText.Length)
			{
			    TextItem item = m_textItems.Count == 0
			        ? new TextItem(0, Factory.CreateRecognitionSegment())
			        : this[m_textItems.Count - 1];
			    item.Text     += wholeText[index];
				m_textItems.Add(item);
				index++;
			}
		}

		private int GetItemStartIndex(int currentIndex)
		{
			int previousIndex = currentIndex;
			// Scans back while entries are the same reference; the lowest matching index is the
			// start of the word's run.
			for (int index = Math.Min(currentIndex - 1, m_textItems.Count - 1); index >= 0; index--)
			{
				if (m_textItems[currentIndex] != m_textItems[index])
				{
					break;
				}
				previousIndex = index;
			}
			return previousIndex;
		}

		private void DoInsert(TextSelectionInfo selection, TextItem parentItem)
		{
			Log.MethodEntry(selection);

			if (selection.Length == 0)
			{
				return;
			}

			// A parent not in the list, such as the fresh item for empty text, is treated as
			// starting at the selection start.
			int firstIndex = m_textItems.IndexOf(parentItem);
			if (firstIndex == -1)
			{
				firstIndex = selection.FirstCharIndex;                
			}

			for (int index = selection.FirstCharIndex; index <= selection.LastCharIndex; index++)
			{
				// Offset into the parent's text is relative to where its run begins, e.g. run at 4
				// and index 6 inserts at 2.
				parentItem.Text = parentItem.Text.Insert(index - firstIndex, selection.Text[index - selection.FirstCharIndex].ToString());
				// Each inserted character extends the parent's run, keeping one entry per
				// character.
				m_textItems.Insert(index, parentItem);
			}

			m_correctedPages[parentItem.PageIndex] = true;
		}

        private const string CustomAttributeName = @"calbelia_recognition_result";
	}
}
