namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Range of strokes matching a search.
    /// </summary>
    public class MatchingStrokes
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MatchingStrokes(int firstStrokeIndex, int lastStrokeIndex)
        {
            m_firstStrokeIndex = firstStrokeIndex;
            m_lastStrokeIndex = lastStrokeIndex;
        }

        /// <summary>
        /// FirstStrokeIndex Property.
        /// </summary>
        public int FirstStrokeIndex { get { return m_firstStrokeIndex; } }

        /// <summary>
        /// LastStrokeIndex Property.
        /// </summary>
        public int LastStrokeIndex { get { return m_lastStrokeIndex; } }

        /// <summary>
        /// FirstStrokeIndex field.
        /// </summary>
        private int m_firstStrokeIndex;

        /// <summary>
        /// LastStrokeIndex field.
        /// </summary>
        private int m_lastStrokeIndex;
    }
}
