namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion for searching in repository.
    /// </summary>
    public class ActivityCriterion : ICriterion
    {
        /// <summary>
        /// Constructor with full settings.
        /// </summary>
        public ActivityCriterion(uint activityMask)
        {
            m_activityMask = activityMask;
        }

        /// <summary>
        /// ActivityMask Property.
        /// </summary>
        public uint ActivityMask { get { return m_activityMask; } }

        /// <summary>
        /// Tells if the document matches the criterion.
        /// </summary>
        public bool IsSatisfiedBy(IDocument doc)
        {
            if (IsSatisfiedBy(doc.Properties.Activity))
            {
                return true;
            }

            return false;
        }

        private bool IsSatisfiedBy(ActivityType activity)
        {
            // Matches when the activity shares at least one bit with the mask; for example,
            // activity 0x2 with mask 0x6 matches, and a mask of 0 matches nothing.
            if (((uint)activity & ActivityMask) == 0) // look if activity not selected
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// ActivityMask field.
        /// </summary>
        private uint m_activityMask;
    }
}
