using System.Collections;
using System.Text.RegularExpressions;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion to select FolderItem containing the search text.
    /// </summary>
    public class ContainingTextCriterion : ICriterion
    {
        /// <summary>
        /// Confidence level for user search in minimal.
        /// </summary>
        public static readonly float ConfidenceMin = 0F;
        /// <summary>
        /// Confidence level for user search in maximal (100%, exact).
        /// </summary>
        public static readonly float ConfidenceMax = 1F;

        /// <summary>
        /// Constructor, enables for search text.
        /// </summary>
        public ContainingTextCriterion(string text)
        {
            m_text = text;
        }

        /// <summary>
        /// True if case sensivity is enable.
        /// </summary>
        public bool IsCaseSensitive
        {
            get { return m_isCaseSensitive; }
            set { m_isCaseSensitive = value; }
        }

        /// <summary>
        /// True if all text must be equal.
        /// </summary>
        public bool MatchesExactly
        {
            get { return m_matchesExactly; }
            set { m_matchesExactly = value; }
        }

        /// <summary>
        /// True if it should also search in the file name.
        /// </summary>
        public bool SearchAlsoInFileName
        {
            get { return m_alsoInFileName; }
            set { m_alsoInFileName = value; }
        }

        /// <summary>
        /// The search text.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// The confidence level for the search (0 to 1)
        /// </summary>
        public float Confidence
        {
            get
            {
                return m_confidence;
            }
        }


        /// <summary>
        /// Implement inteface,
        /// Tells if the document matches the criterion.
        /// </summary>
        public bool IsSatisfiedBy(IDocument doc)
        {
            // Reset on every call; Confidence only describes the last document tested.
            m_confidence = ConfidenceMin;

            // Check if same name then 100% match
            if (SearchAlsoInFileName && TextIsContainedInFileName(doc.Name))
            {
                // A file name match counts as certain and skips the property and page checks.
                m_confidence = ConfidenceMax;
            }
            else if (TextIsContainedIn(doc.Properties))
            {
                // 100% match
                m_confidence = ConfidenceMax;
            }
            else
            {
                // Check each pages
                float pageConfidence;
                foreach (Page page in doc.Pages)
                {
                    if (TextIsContainedIn(page.Properties))
                    {
                        // 100% match
                        m_confidence = ConfidenceMax;
                    }
                    else if (TextIsContainedInComments(page.Comments))
                    {
                        // 100% match
                        m_confidence = ConfidenceMax;
                    }
                    else
                    {
                        pageConfidence = TextIsContainedInHandwrittenText(page);
                        // Keeps the best handwriting score across pages; for example, 0.3 on one
                        // page and 0.7 on the next leaves 0.7.
                        if (pageConfidence > m_confidence)
                        {
                            // take higher confidence for this document
                            m_confidence = pageConfidence;
                        }
                    }

                    // A certain match on one page ends the scan of the remaining pages.
                    if (Confidence == ConfidenceMax)
                    {
                        // Found 100%, no matter the page, stop
                        break;
                    }
                }
            }
            // At least, take first minimal score because we did not found, it's normal.
            return (Confidence != ConfidenceMin);
        }

        /// <summary>
        /// For each matching area, return the strokes indexes where the text is found
        /// </summary>
        /// <param name="page">The page to search matching strokes</param>
        /// <returns>Each activity strokes to edit</returns>
        public MatchingStrokes[] GetMatchingStrokes(IPage page)
        {
            ArrayList matchingStrokesList = new ArrayList();

            // Several words must be recognised one after another; a miss resets the match and the
            // search starts again from the first word.
            string[] words = Words;
            if (words.Length == 0) return new MatchingStrokes[0];

            // Create regex to search the words
            Regex[] wordsRegEx = GetHWTextRegExList(words);

            // Values for area search
            int wordMatch = 0;
            int firstStroke = 0;

            // Check hw text
            foreach (IArea area in page.Areas)
            {
                // validation
                if (area.Segment == null) continue;

                // Validate all segments
                foreach (IRecognitionSegment segment in area.Segment.SubSegments)
                {
                    // Parse each segment's possible words
                    foreach (IRecognitionSegment word in segment.SubSegments)
                    {
                        bool foundMatchingWord = false;
                        foreach (IRecognitionCandidate candidate in word.Candidates)
                        {
                            // Words holds at least one word here, so this index is in range.
                            if (wordsRegEx[wordMatch].IsMatch(candidate.Text))
                            {
                                // Matched a word, keep first stroke index
                                if (wordMatch == 0)
                                {
                                    // Only the first word of a sequence sets where the match
                                    // begins.
                                    firstStroke = word.FirstStrokeIndex;
                                }

                                // change the wordMatch index
                                wordMatch++;

                                // We got all matching words
                                if (wordMatch == words.Length)
                                {
                                    // Add the first stroke and last stroke of this segment
                                    MatchingStrokes matchingStrokes = new MatchingStrokes(firstStroke, word.LastStrokeIndex);
                                    // The range runs from the stroke of the first matched word to
                                    // the last stroke of the final word.
                                    matchingStrokesList.Add(matchingStrokes);

                                    // Restart search to find new word if there is any
                                    wordMatch = 0;
                                }
                                foundMatchingWord = true;
                                break;	// break for candidates
                            }
                        }

                        // A word with no matching candidate breaks the sequence, and the next word
                        // starts again from words[0].
                        if (!foundMatchingWord)
                        {
                            // Reset wordMatch to zero to restart word search
                            wordMatch = 0;
                        }
                    }
                }
            }

            return (MatchingStrokes[])matchingStrokesList.ToArray(typeof(MatchingStrokes));
        }

        
        /// <summary>
        /// Get regex for M-rule each words
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        private Regex[] GetHWTextRegExList(string[] words)
        {
            RegexOptions option = (IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;
            Regex[] wordsRegExFormat = new Regex[words.Length];

            // With several words, each must match a whole candidate; with one word, MatchesExactly
            // decides between a whole match and a substring match.
            if (words.Length > 1)
            {
                for (int i = 0; i < words.Length; i++)
                {
                    // Set to be exact regexp, since we are looking for exact word
                    wordsRegExFormat[i] = new Regex("^" + Regex.Escape(words[i]) + "$", option);
                }
            }
            else
            {
                // Uses Text, not words[0], so surrounding spaces stay in the pattern.
                wordsRegExFormat[0] = (MatchesExactly) ?
                    new Regex("^" + Regex.Escape(Text) + "$", option) :
                    new Regex(".*" + Regex.Escape(Text) + ".*", option);
            }
            return wordsRegExFormat;
        }

        /// <summary>
        /// Says if the text is contained in the document filename
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool TextIsContainedInFileName(string fileName)
        {
            RegexOptions option = (IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;
            // Always a substring match, even when MatchesExactly is set.
            Regex regExp = new Regex(".*" + Regex.Escape(Text) + ".*", option);
            return regExp.IsMatch(fileName);
        }

        /// <summary>
        /// Says if the text is contained in the properties
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool TextIsContainedIn(IProperties info)
        {
            RegexOptions option = (IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;
            Regex regExp = new Regex(".*" + Regex.Escape(Text) + ".*", option);

            // The general flag don't refeer to a word field but a text field, taking care of it 
            if ( regExp.IsMatch(info.Author) ||
                regExp.IsMatch(info.Lss.Bcc) ||
                regExp.IsMatch(info.Lss.Cc) ||
                regExp.IsMatch(info.Comment) ||
                regExp.IsMatch(info.Company) ||
                regExp.IsMatch(info.Lss.Subject) ||
                regExp.IsMatch(info.Lss.To))
            {
                return true;
            }

            // Without anchors the exact form still matches a substring; only the leading and
            // trailing wildcards are dropped.
            regExp = (MatchesExactly) ?
                new Regex(Regex.Escape(Text), option) :
                new Regex(".*" + Regex.Escape(Text) + ".*", option);       

            foreach (string word in info.Keywords)
            {
                if (regExp.IsMatch(word))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Says if the Text is contained in the comments
        /// </summary>
        /// <param name="comments"></param>
        /// <returns></returns>
        private bool TextIsContainedInComments(ICommentList comments)
        {
            RegexOptions option = (IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;
            Regex textRegEx = new Regex(".*" + Regex.Escape(Text) + ".*", option);

            foreach (Comment comment in comments)
            {
                if (textRegEx.IsMatch(comment.Text))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Says if the Text is contained in the handwritten text and return the confidence level(0 to 1)
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private float TextIsContainedInHandwrittenText(IPage page)
        {
            // Prepate text to find
            string[] words = Words;
            if (words.Length == 0) return ConfidenceMin;

            // Create regex to search the words
            Regex[] wordsRegExFormat = GetHWTextRegExList(words);

            // Values for area search
            float maxWordConfidence = ConfidenceMin;
            int wordMatch = 0;
            float wordConfidence = ConfidenceMin;

            foreach (IArea area in page.Areas)
            {
                // validation
                if (area.Segment == null) continue;

                // Validate all segments
                foreach (IRecognitionSegment segment in area.Segment.SubSegments)
                {
                    // Parse each segment's possible words
                    foreach (IRecognitionSegment word in segment.SubSegments)
                    {
                        bool foundMatchingWord = false;
                        foreach (IRecognitionCandidate candidate in word.Candidates)
                        {
                            if (wordsRegExFormat[wordMatch].IsMatch(candidate.Text))
                            {
                                if (wordMatch == 0)
                                {
                                    // Setting the first word confidence level
                                    wordConfidence = candidate.Confidence;
									
                                    // Take into account length when we find * in the search words
                                    wordConfidence = wordConfidence * words[wordMatch].Length / candidate.Text.Length;
                                }
                                else
                                {
                                    // Multiply the confidence of each recognised word, taking into account length
                                    wordConfidence *= candidate.Confidence * words[wordMatch].Length / candidate.Text.Length;
                                }

                                // change the wordMatch index
                                wordMatch++;

                                // We got all matching words
                                if (wordMatch == words.Length)
                                {
                                    if (wordConfidence > maxWordConfidence)
                                    {
                                        maxWordConfidence = wordConfidence;
                                    }

                                    // Reset values for searching again.
                                    wordConfidence = ConfidenceMin;
                                    wordMatch = 0;
                                }

                                foundMatchingWord = true;
                                break;	// break for candidates
                            }
                        }

                        if (!foundMatchingWord)
                        {
                            // Reset values for searching again.
                            wordConfidence = ConfidenceMin;
                            wordMatch = 0;
                        }
                    }
                }
            }

            return maxWordConfidence;
        }

        /// <summary>
        /// Words property, parse the Text and extract all words to search,
        /// empty words are removed.
        /// </summary>
        private string[] Words
        {
            get
            {
                // Parse key words by splitting
                ArrayList list = new ArrayList(Text.Split(' '));
                while (list.Contains(string.Empty)) list.Remove(string.Empty);
                // Splits on single spaces only; tabs stay inside words, and the empty strings left
                // by repeated spaces are removed.
                return (string[])list.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// The searching text.
        /// </summary>
        private string m_text;

        /// <summary>
        /// Case sensitive flag.
        /// </summary>
        private bool m_isCaseSensitive = false;

        /// <summary>
        /// MatchesExactly flag is to tell if the text string must be exactely the same.
        /// </summary>
        private bool m_matchesExactly = false;

        /// <summary>
        /// Flag used to search in filename
        /// </summary>
        private bool m_alsoInFileName = false;

        /// <summary>
        /// Confidence level for the last IsSatisfiedBy
        /// </summary>
        private float m_confidence = ConfidenceMin;
    }
}
