/*
 * Produces explorer thumbnails for pen files. Extract queues this file's image job with a shared
 * manager, takes its result as the bitmap handle and disposes the job. GetDateStamp reports the
 * file's last write time for the shell. The runnable-task methods only record a status value and
 * return E_NOTIMPL, and IsRunning returns that value. The serializer and image manager are static
 * and created once.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using System.IO;

namespace Calbelia.Pen.ShellExtension
{
    [
    ComVisible(true),
    Guid("C2A17701-A36C-42cd-B004-2DFF2C8CCCED"),
    ]
    public partial class Thumbnails : PersistFile, gcIExtractImage2, gcIRunnableTask
    {

        #region IExtractImage Members

        public virtual unsafe int Extract(void** phBmpThumbnail)
        {
            try
            {
                m_createAsyncImageManager.Queue(m_asyncImage);
                *phBmpThumbnail = m_createAsyncImageManager.GetResult(m_asyncImage);
                m_asyncImage.Dispose();
                // A null handle becomes E_FAIL; any other pointer is returned with S_OK.
                return (*phBmpThumbnail == (void*)0) ? ComErrors.E_FAIL : (int)HResult.S_OK;
            }
            catch (Exception e)
            {
                // Exceptions are caught here so none cross the COM boundary; only a debug trace
                // records them.
                Debug.WriteLine(e.ToString());
                return ComErrors.E_FAIL;
            }
        }

        public virtual unsafe int GetDateStamp(_FILETIME* pDateStamp)
        {
            try
            {
                // Splits the 64-bit FILETIME, e.g. 0x01D0000012345678 gives high 0x01D00000 and
                // low 0x12345678, since the uint cast keeps the low 32 bits.
                long fileTime = File.GetLastWriteTime(this.FileName).ToFileTime();
                pDateStamp->dwHighDateTime = (uint)(fileTime >> 32);
                pDateStamp->dwLowDateTime = (uint)fileTime;
                return (int)HResult.S_OK;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return ComErrors.E_FAIL;
            }

        }

        #endregion

        #region gcIRunnableTask Members

        public virtual int Run()
        {
            Debug.WriteLine("Thumbails::Run");
            // The status is updated even though the call reports E_NOTIMPL, so IsRunning reflects
            // the last task call.
            m_taskStatus = (uint)TaskStatus.IRTIR_TASK_RUNNING;
            return ComErrors.E_NOTIMPL;
        }


        public virtual int Kill(int fWait)
        {
            Debug.WriteLine("Thumbails::Kill");
            m_taskStatus = (uint)TaskStatus.IRTIR_TASK_FINISHED;
            return ComErrors.E_NOTIMPL;
        }


        public virtual int Suspend()
        {
            Debug.WriteLine("Thumbails::Suspend");
            m_taskStatus = (uint)TaskStatus.IRTIR_TASK_SUSPENDED;
            return ComErrors.E_NOTIMPL;
        }


        public virtual int Resume()
        {
            Debug.WriteLine("Thumbails::Resume");
            m_taskStatus = (uint)TaskStatus.IRTIR_TASK_RUNNING;
            return ComErrors.E_NOTIMPL;
        }


        public virtual uint IsRunning()
        {
            Debug.WriteLine("Thumbails::IsRunning");
            return m_taskStatus;
        }

        #endregion

        #region _static

        /// <summary>
        /// Shared by all Thumbnails instances.
        /// </summary>
        static Thumbnails()
        {
            m_serializer = DocumentSerializerFactory.Create();
            m_createAsyncImageManager = new CreateAsyncImageManager();
        }

        #endregion
   }
}
