namespace Calbelia.CommandManagement
{
	public class ApplicationControl
	{
        /// <summary>
        /// Returns the instance of this class.
        /// </summary>
        /// <value>
        /// <para>Returns the instance of this class.</para>
        /// <para>Creates a new one if needed.</para>
        /// </value>
        public static ApplicationControl Instance
        {
            get
            {
                // Created on first read; the check and the assignment are not locked.
                if ( m_instance != null)
                {
                    return m_instance;
                }

                // The assignment returns the new instance, so the first caller gets the stored
                // one.
                return m_instance = new ApplicationControl();
            }
        }

        private static ApplicationControl m_instance = null;
	}
}
