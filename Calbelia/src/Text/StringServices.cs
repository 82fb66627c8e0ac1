namespace Calbelia.Text
{
    /// <summary>
    /// Splits names at their last separator: "Calbelia.Pen.Organizer" gives the head
    /// "Calbelia.Pen" and the tail "Organizer". Without a separator the head is empty and the
    /// tail is the whole string.
    /// </summary>
    public static class StringServices
    {
        private static string SplitLastGetHead(char separator, string s)
        {
            int index = s.LastIndexOf(separator);
            return index < 0 ? string.Empty : s.Substring(0, index);
        }

        public static string SplitLastGetTail(char separator, string s)
        {
            int index = s.LastIndexOf(separator);
            return index < 0 ? s : s.Substring(index + 1);
        }

        public static string SplitLastDotGetHead(this string s)
        {
            return SplitLastGetHead('.', s);
        }

        public static string SplitLastDotGetTail(this string s)
        {
            return SplitLastGetTail('.', s);
        }

        public static void SplitLastDot(this string s, out string head, out string tail)
        {
            head = SplitLastDotGetHead(s);
            tail = SplitLastDotGetTail(s);
        }

        /// <summary>
        /// Like SplitLastDotGetHead, but a run of dots counts as one separator taken at its start:
        /// "Ns.Class..ctor" gives "Ns.Class".
        /// </summary>
        public static string SplitStartOfLastDotGroupGetHead(this string s)
        {
            int index = StartOfLastDotGroup(s);
            return index < 0 ? string.Empty : s.Substring(0, index);
        }

        /// <summary>
        /// The part after the first dot of the last run of dots: "Ns.Class..ctor" gives ".ctor",
        /// "Ns.Class.Open" gives "Open".
        /// </summary>
        public static string SplitStartOfLastDotGroupGetTail(this string s)
        {
            int index = StartOfLastDotGroup(s);
            return index < 0 ? s : s.Substring(index + 1);
        }

        private static int StartOfLastDotGroup(string s)
        {
            int index = s.LastIndexOf('.');
            while (index > 0 && s[index - 1] == '.')
            {
                index--;
            }
            return index;
        }
    }
}
