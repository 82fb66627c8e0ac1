namespace Calbelia.Configuration
{
    /// <summary>
    /// A product as read and written by <see cref="ProductSerializer"/>: the registry key under
    /// which its settings are kept.
    /// </summary>
    public class Product
    {
        public string RootKeyPath
        {
            get { return m_rootKeyPath; }
            set { m_rootKeyPath = value; }
        }

        private string m_rootKeyPath;
    }
}
