/*
 * Wraps a document object returned by Word and saves it through a late-bound SaveAs call, owning
 * the COM reference and releasing it on Dispose or finalization.
 */
using System;
using System.Reflection;
using Calbelia.Diagnostics.Log;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
    /// <summary>
    /// Summary description for Document.
    /// </summary>
    internal sealed class Document : IDocument, IDisposable
    {
        public Document(object document)
        {
            this.m_document = document;
        }

        /// <summary>
        /// IDispose.Destructor
        /// </summary>
        ~Document()
        {
            Dispose(false);
        }

        #region IDisposable method
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The null check makes repeated Dispose calls do nothing, and after disposal SaveAs
            // has no object to call.
            if (m_document != null)
            {
                ComObjects.ReleaseComObject(m_document);
                m_document = null;
            }
        }
        #endregion

        #region IDocument Members

        public void SaveAs(string path)
        {
            // Only the path is supplied, and the ten remaining optional parameters are passed as
            // Missing.Value so Word uses its defaults. Failures are not caught here and reach the
            // caller as TargetInvocationException.
            this.m_document.GetType().InvokeMember(SaveAsMethodName, BindingFlags.InvokeMethod, null, this.m_document,
                                                  new object[] { path, Missing.Value, Missing.Value, Missing.Value,
                                                               Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value });
        }

        #endregion

        #region Private Fields

        [NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

        private object m_document;
        private const string SaveAsMethodName = "SaveAs";
        #endregion
    }
}
