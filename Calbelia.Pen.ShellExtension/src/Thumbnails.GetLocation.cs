using System;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.ShellExtension
{
    public partial class Thumbnails
    {
        private static Guid s_classId = typeof(Thumbnails).GUID;

        static private IDocumentSerialization m_serializer;
        static private CreateAsyncImageManager m_createAsyncImageManager;
        private CreateAsyncImage m_asyncImage;
        private uint m_taskStatus;

        public Thumbnails()
            : base(ref s_classId)
        {
            m_taskStatus = (uint)TaskStatus.IRTIR_TASK_NOT_RUNNING;
        }

        #region IExtractImage Members

        /// <summary>
        /// Prepares the image of the file given to Load at the size the shell asks and gives the
        /// file path as the image's location; Extract then draws it (synchronously).
        /// </summary>
        public virtual unsafe int GetLocation(ushort* pszPathBuffer, uint cch, uint* pdwPriority, tagSIZE* prgSize, uint dwRecClrDepth, uint* pdwFlags)
        {
            try
            {
                m_asyncImage = new CreateAsyncImage(this.FileName, prgSize);

                string location = this.FileName;
                int length = (int)Math.Min((uint)location.Length, cch - 1);
                for (int i = 0; i < length; i++)
                {
                    pszPathBuffer[i] = location[i];
                }
                pszPathBuffer[length] = 0;
                return (int)HResult.S_OK;
            }
            catch (Exception)
            {
                return ComErrors.E_FAIL;
            }
        }

        #endregion
    }
}
