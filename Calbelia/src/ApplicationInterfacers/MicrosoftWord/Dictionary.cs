/*
 * Wraps one custom dictionary object obtained from Word and reads its properties through
 * late-bound COM calls. The wrapper owns the reference passed to its constructor and releases it
 * on Dispose or finalization. Properties must be read before disposal, because Dispose sets the
 * reference to null.
 */
using System;
using System.Collections;
using System.Reflection;
using Calbelia.Diagnostics.Log;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
    /// <summary>
    /// Summary description for Dictionary.
    /// </summary>
    internal sealed class Dictionary : IDictionary, IDisposable
    {
        #region Public Methods

        public Dictionary(object dictionary)
        {
            this.m_dictionary = dictionary;
        }

        /// <summary>
        /// IDispose.Destructor
        /// </summary>
        ~Dictionary()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable method
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The null check means a second Dispose, or a finalizer run after Dispose, does
            // nothing.
            if (this.m_dictionary != null)
            {
                ComObjects.ReleaseComObject(this.m_dictionary);
                this.m_dictionary = null;
            }
        }

        #endregion

        #region IDictionary Members

        /// <summary>
        /// Each read is a fresh late-bound call on the wrapped object, not a cached value.
        /// </summary>
        public string Path { get { return (string)this.m_dictionary.GetType().InvokeMember(PathPropertyName, BindingFlags.GetProperty, null, this.m_dictionary, null); } }

        public string Name { get { return (string)this.m_dictionary.GetType().InvokeMember(NamePropertyName, BindingFlags.GetProperty, null, this.m_dictionary, null);} }

        public string Language(System.Collections.IEnumerable languages)
        {
            // The dictionary's LanguageID is compared, as a string, with each entry's ID, and the
            // first match's NameLocal is returned. A null id or no match gives an empty string.
            object id = this.m_dictionary.GetType().InvokeMember(LanguageIDPropertyName, BindingFlags.GetProperty, null, this.m_dictionary, null);
            if (id != null)
            {
                foreach (object obj in languages)
                {
                    if (id.ToString().Equals(obj.GetType().InvokeMember(IDPropertyName, BindingFlags.GetProperty, null, obj, null).ToString()))
                    {
                        return (string)obj.GetType().InvokeMember(NameLocalPropertyName, BindingFlags.GetProperty, null, obj, null);
                    }
                }
            }
            return string.Empty;
        }

        #endregion

        #region Private Fields

        [NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

        private object m_dictionary;

        private const string PathPropertyName = "Path";
        private const string NamePropertyName = "Name";
        private const string LanguageIDPropertyName = "LanguageID";
        private const string IDPropertyName = "ID";
        private const string NameLocalPropertyName = "NameLocal";
        #endregion
    }
}
