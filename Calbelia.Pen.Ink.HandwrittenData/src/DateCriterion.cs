using System;
using System.IO;

namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion for searching in repository.
    /// </summary>
    public class DateCriterion : ICriterion
    {
        /// <summary>
        /// Constructor with full settings.
        /// </summary>
        public DateCriterion(string xmlNode)
        {
            m_type = (DateTypeType)uint.Parse(XmlUtil.GetValue(xmlNode, PropertyNames.Type));
            m_range = (DateRangeType)uint.Parse(XmlUtil.GetValue(xmlNode, PropertyNames.Range));
            // Date is parsed from the XML for every range except Any, which matches every date.
            if (Range != DateRangeType.Any)
            {
                m_date = DateTime.Parse(XmlUtil.GetValue(xmlNode, PropertyNames.Date));
            }
            else
            {
                m_minDate = DateTime.MinValue;
                m_maxDate = DateTime.MaxValue;
            }
            if (Range == DateRangeType.Today)
            {
                m_minDate = DateTime.Today;
                m_maxDate = DateTime.Today + TWENTY_FOUR_HOURS - ONE_SECOND;
            }
            // If the tag repeats, the last value wins; if it is missing, the bound comes from
            // the range for Any and Today, and otherwise stays DateTime.MinValue.
            for (int i = 0; i < XmlUtil.GetCount(xmlNode, PropertyNames.MinDate); i++)
            {
                m_minDate = DateTime.Parse(XmlUtil.GetValue(xmlNode, PropertyNames.MinDate, i));
            }
            for (int i = 0; i < XmlUtil.GetCount(xmlNode, PropertyNames.MaxDate); i++)
            {
                m_maxDate = DateTime.Parse(XmlUtil.GetValue(xmlNode, PropertyNames.MaxDate, i));
            }
        }

        /// <summary>
        /// Type property.
        /// </summary>
        private DateTypeType Type { get { return m_type; } }

        /// <summary>
        /// Range property.
        /// </summary>
        private DateRangeType Range { get { return m_range; } }

        /// <summary>
        /// Date property.
        /// </summary>
        private DateTime Date { get { return m_date; } }

        /// <summary>
        /// Tells if the document matches the criterion.
        /// </summary>
        public bool IsSatisfiedBy(IDocument doc)
        {
            DateTime date = DateTime.MinValue;
            if (Type == DateTypeType.Creation)
            {
                // The file's local creation time is used, compared inclusively at both ends.
                date = File.GetCreationTime(doc.FullName);
                if (date >= m_minDate && date <= m_maxDate)
                {
                    return true;
                }
            }
            else if (Type == DateTypeType.Modification)
            {
                date = File.GetLastWriteTime(doc.FullName);
                if (date >= m_minDate && date <= m_maxDate)
                {
                    return true;
                }
            }
            else
            {
                // Every type other than Creation and Modification, including LastDownloadOnly,
                // uses the last download date.
                if (doc.History.LastDownloaded >= m_minDate && doc.History.LastDownloaded <= m_maxDate)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ENUMS
        /// </summary>
        public enum DateTypeType : uint
        {
            /// <summary>
            /// Date from the download.
            /// </summary>
            Download = 0x0000,
            /// <summary>
            /// Date of the FS object.
            /// </summary>
            Creation = 0x0001,
            /// <summary>
            /// Date of last modification.
            /// </summary>
            Modification = 0x0002,
            /// <summary>
            /// Date of last download only.
            /// </summary>
            LastDownloadOnly = 0x0003,
        }

        /// <summary>
        /// ENUMS
        /// </summary>
        public enum DateRangeType : uint
        {
            /// <summary>
            /// Means all dates match.
            /// </summary>
            Any = 0x0000,
            /// <summary>
            /// Means Today.
            /// </summary>
            Today = 0x0001,
            /// <summary>
            /// Means Yesterday.
            /// </summary>
            Yesterday = 0x0002,
            /// <summary>
            /// Means Exactly.
            /// </summary>
            Exactly = 0x0010,
            /// <summary>
            /// Means Before.
            /// </summary>
            Before = 0x0020,
            /// <summary>
            /// Means After.
            /// </summary>
            After = 0x0040,
            /// <summary>
            /// Means Within 2 days.
            /// </summary>
            WithinTwoDays = 0x0100,
            /// <summary>
            /// Means Within 2 weeks.
            /// </summary>
            WithinTwoWeeks = 0x0200,
            /// <summary>
            /// Means Within 2 months.
            /// </summary>
            WithinTwoMonths = 0x0400,
        }

        /// <summary>
        /// Type field.
        /// </summary>
        private readonly DateTypeType m_type;
        /// <summary>
        /// Range field.
        /// </summary>
        private readonly DateRangeType m_range;
        /// <summary>
        /// Date field.
        /// </summary>
        private readonly DateTime m_date;

        /// <summary>
        /// MinDate field.
        /// </summary>
        private DateTime m_minDate;

        /// <summary>
        /// MaxDate field.
        /// </summary>
        private DateTime m_maxDate;

        /// <summary>
        /// Twenty four hours.
        /// </summary>
        private readonly TimeSpan TWENTY_FOUR_HOURS = TimeSpan.FromDays(1D);
        /// <summary>
        /// One second.
        /// </summary>
        private readonly TimeSpan ONE_SECOND = TimeSpan.FromSeconds(1D);

        /// <summary>
        /// Two Days.
        /// </summary>
        private readonly TimeSpan TWO_DAYS = TimeSpan.FromDays(2D);

        /// <summary>
        /// Two weeks.
        /// </summary>
        private readonly TimeSpan TWO_WEEKS = TimeSpan.FromDays(14D);
        /// <summary>
        /// Two months.
        /// </summary>
        private readonly TimeSpan TWO_MONTHS = TimeSpan.FromDays(60D);
    }
}
