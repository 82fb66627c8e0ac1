namespace Calbelia.CommandManagement
{
    /// <summary>
    /// Singleton for the application
    /// </summary>
	public class SystemControl
	{
        /// <summary>
        /// Returns the instance of this class.
        /// </summary>
        /// <value>
        /// <para>Returns the instance of this class.</para>
        /// <para>Creates a new one if needed.</para>
        /// </value>
        public static SystemControl Instance
        {
            get
            {
                // Created on first read; the check and the assignment are not locked.
                if ( m_instance != null)
                {
                    return m_instance;
                }

                // The first caller gets the instance that is stored for all later reads.
                return m_instance = new SystemControl();
            }
        }

		private static SystemControl m_instance = null;
	}
}
