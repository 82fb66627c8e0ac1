/*
 * Answers shell info-tip and object-safety queries for a file loaded through PersistFile.
 * GetInfoFlags reports no flags. The safety options are read back as success without writing the
 * out values. A request that enables any option fails. The caption properties fetch their text
 * from the resource manager each time they are read.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink;
using System.Text;

namespace Calbelia.Pen.ShellExtension
{
    [
    ComVisible(true),
    Guid ("BCE7ED9F-8585-48d1-88FA-0502943CE563"),
    ]
    public partial class InfoTip : PersistFile, gcIQueryInfo, gcIObjectSafety
    {

        #region IQueryInfo Members
        
        /// <summary>
        /// Zero means no extra info-tip flags are reported.
        /// </summary>
        public virtual unsafe int GetInfoFlags(uint* pdwFlags)
        {
            *pdwFlags = 0;
            return (int)HResult.S_OK;
        }

        #endregion

        #region IObjectSafety Members

        /// <summary>
        /// Writes neither output value and just returns S_OK.
        /// </summary>
        public virtual unsafe int GetInterfaceSafetyOptions(_GUID* riid, uint* pdwSupportedOptions, uint* pdwEnabledOptions)
        {
            // For the default security specification
            return (int)HResult.S_OK;
        }

 
        /// <summary>
        /// Requests to enable any safety option are refused.
        /// </summary>
        public virtual unsafe int SetInterfaceSafetyOptions(_GUID* riid, uint dwOptionSetMask, uint dwEnabledOptions)
        {
            // For the default security specification
            if ((dwOptionSetMask & dwEnabledOptions) != 0)
                return ComErrors.E_FAIL;
            // Reached when mask and enabled bits share no bit, e.g. mask 0x1 with enabled 0
            // succeeds while mask 0x1 with enabled 0x1 returns E_FAIL.
            return (int)HResult.S_OK;
        }

        #endregion
          #region Constants
        /// <summary>
        /// Each caption is looked up again on every read rather than cached.
        /// </summary>
        private static string To
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipTo"); }
        }
        private static string Subject
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipSubject"); }
        }
        private static string NumberOfPage
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipNumberOfPage"); }
        }
        private static string LastDownloaded
        {
            // LastDownloaded reads the resource named InfoTipLastSynchro.
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipLastSynchro"); }
        }
        private static string Comment
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipComment"); }
        }
        private static string Keywords
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("InfoTipKeywords"); }
        }
        #endregion Constants
    }
}
