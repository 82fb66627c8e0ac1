/*
 * Holds one AvailableActions and one AvailableApplications, both created by the constructor and
 * exposed through getter-only properties, so each instance has its own pair.
 */
namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
    public class ExportPreferences
    {
        private AvailableActions m_actions;
        private AvailableApplications m_applications;

        public ExportPreferences()
        {
            Initialize();
        }

        public AvailableActions Actions
        {
            get { return m_actions; }
        }

        public AvailableApplications Applications
        {
            get { return m_applications; }
        }

        /// <summary>
        /// Only the constructor calls this, so both fields are set before either property can be
        /// read.
        /// </summary>
        private void Initialize()
        {
            m_actions = new AvailableActions();
            m_applications = new AvailableApplications();
        }
    }
}
