using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.ShellExtension
{
    public partial class InfoTip
    {
        private static Guid s_classId = typeof(InfoTip).GUID;
        private static IDocumentSerialization m_serializer = DocumentSerializerFactory.Create();

        public InfoTip()
            : base(ref s_classId)
        {
        }

        #region IQueryInfo Members

        /// <summary>
        /// The tip of the file given to Load: one "label: value" line for each field that has a
        /// value (To, Subject, pages, last download, comment, keywords). The string is allocated
        /// with the COM allocator; the shell frees it.
        /// </summary>
        public virtual unsafe int GetInfoTip(uint dwFlags, ushort** ppwszTip)
        {
            *ppwszTip = null;
            try
            {
                // The labels are the extension's strings, added to Calbelia.Pen's manager by its Resources.
                RuntimeHelpers.RunClassConstructor(typeof(Resources).TypeHandle);

                IDocument document = m_serializer.Load(this.FileName, ModelType.InformationOnly);
                StringBuilder tip = new StringBuilder();
                AppendLine(tip, To, document.LssProperties.To);
                AppendLine(tip, Subject, document.LssProperties.Subject);
                AppendLine(tip, NumberOfPage, document.Pages.Count.ToString());
                if (document.History.LastDownloaded != DateTime.MinValue)
                {
                    AppendLine(tip, LastDownloaded, document.History.LastDownloaded.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo));
                }
                AppendLine(tip, Comment, document.Properties.Comment);
                StringBuilder keywords = new StringBuilder();
                foreach (string keyword in document.Properties.Keywords)
                {
                    keywords.Append(keywords.Length == 0 ? "" : ", ").Append(keyword);
                }
                AppendLine(tip, Keywords, keywords.ToString());

                *ppwszTip = (ushort*)Marshal.StringToCoTaskMemUni(tip.ToString()).ToPointer();
                return (int)HResult.S_OK;
            }
            catch (Exception)
            {
                return ComErrors.E_FAIL;
            }
        }

        #endregion

        private static void AppendLine(StringBuilder tip, string label, string value)
        {
            if (value == null || value.Length == 0)
            {
                return;
            }
            if (tip.Length != 0)
            {
                tip.Append("\n");
            }
            tip.Append(label).Append(": ").Append(value);
        }
    }
}
