/*
 * Pairs a data object with an optional Metafile for Clipboard.CopyMultiFormat. That method copies
 * nothing when Data is null, and it adds the metafile plus a rendered bitmap only when Metafile is
 * set.
 */
using System.Drawing.Imaging;

namespace Calbelia.OS
{
    // To supply complex copy formats, this class stores two components:
    // IDataObject
    //         object       data
    //         Metafile     metafile
    public class ClipboardObject
    {
        #region Members
        private object m_data;
        private Metafile m_metafile;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Both members start null, so Data must be set before the object is copied.
        /// </summary>
        public ClipboardObject()
            : this(null, null)
        { }

        public ClipboardObject(object data, Metafile metafile)
        {
            m_data = data;
            m_metafile = metafile;
        }
        #endregion

        #region Properties
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public Metafile Metafile
        {
            get { return m_metafile; }
            set { m_metafile = value; }
        }
        #endregion
    }
}
