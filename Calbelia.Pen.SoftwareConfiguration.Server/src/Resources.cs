/*
 * Builds one static resource stack from the executing assembly and pushes the brand table onto it.
 * The class exposes that stack whole, its last entry, and the base table of that entry. The two
 * close-dialog strings are read from that base table.
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
    using Calbelia.Resources;

    internal partial class Resources
    {
        private static Calbelia.Resources.ResourceStacks m_stacks;

        static Resources()
        {
            m_stacks = new Calbelia.Resources.ResourceStacks(System.Reflection.Assembly.GetExecutingAssembly(), true);
            m_stacks.Push(Calbelia.Pen.SoftwareConfiguration.Configuration.Brand);
        }

        /// <summary>
        /// Disposes the shared stack, but every other member still returns it afterward, so call
        /// this only once resources are no longer needed.
        /// </summary>
        public static void Close()
        {
            m_stacks.Dispose();
        }

        public static Calbelia.Resources.ResourceStacks Manager
        {
            get
            {
                return m_stacks;
            }
        }

        public static Calbelia.Resources.IResourceTable All
        {
            get
            {
                return m_stacks;
            }
        }

        public static Calbelia.Resources.IResourceTable Utils
        {
            get
            {
                // The static constructor's push makes the count at least one, so this index is
                // never negative.
                return m_stacks[m_stacks.Count - 1];
            }
        }

        public static Calbelia.Resources.IResourceTable Base
        {
            get
            {
                return m_stacks[m_stacks.Count - 1].BaseTable;
            }
        }

        public static string CloseDialogNotAllowedText
        {
            get
            {
                return Base.GetString("CloseDialogNotAllowedText");
            }
        }

        public static string CloseDialogNotAllowedCaption
        {
            get
            {
                return Base.GetString("CloseDialogNotAllowedCaption");
            }
        }
    }
}
