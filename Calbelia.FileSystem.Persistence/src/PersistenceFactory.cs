/*
 * Lazily creates one Persistence on the first Create call and returns that same instance
 * afterwards.
 */
namespace Calbelia.FileSystem.Persistence
{
    public class PersistenceFactory
    {
        private static IPersistence m_persistence = null;

        public static IPersistence Create()
        {
            if ( m_persistence == null )
                m_persistence = new Persistence();
            return m_persistence;
        }
    }
}
