#region

using System;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Runtime;

#endregion

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// DocumentCache is the cache of documents in the IInkAccessManager. If a document
    /// leaves the cache it is set to the faulted state and, unless it was removed
    /// manually, reloaded with the basic model.
    /// </summary>
    public class DocumentCache : IDocumentCache, IDisposable
    {
        #region			   |   constructor, destructor   |

        /// <summary>
        /// initialize the cache
        /// </summary>
        /// <param name="maxSize">maximum of cached documents</param>
        public DocumentCache(int maxSize)
        {
            // Values below one are raised to one, so 0 or -5 both give a cache that holds a single
            // document.
            m_cache = new Cache(Math.Max(1, maxSize));
            // Handlers are attached before any item is added, so every document that enters or
            // leaves passes through the fault handling below.
            m_cache.ItemRegistered += OnItemRegistered;
            m_cache.ItemUnregistered += OnItemUnregistered;
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~DocumentCache()
        {
            Dispose(false);
        }

        /// <summary>
        /// It is an implementation of the IDisposable interface,
        /// this is called by the user code
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            //already disposed, so remove it from the finalize queue
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This is a dispose pattern, this is called from the user code
        /// </summary>
        /// <param name="disposing">true if disposed from user code</param>
        protected virtual void Dispose(bool disposing)
        {
            // The wrapped cache is a managed object, so it is released only on an explicit Dispose
            // and not from the finalizer.
            if (disposing)
            {
                if (m_cache != null)
                {
                    m_cache.Dispose();
                    // Clearing the field makes a second Dispose call do nothing.
                    m_cache = null;
                }
            }
        }
        #endregion

        #region			   |   Events   |

        /// <summary>
        /// Event will be fired if a document will be loaded first time
        /// </summary>
        public event DocumentHandler DocumentRegistered
        {
            add
            {
                // Subscribing and unsubscribing lock on this instance, so concurrent changes to
                // the handler list are serialized.
                lock (this)
                {
                    m_documentRegistered += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_documentRegistered -= value;
                }
            }
        }

        /// <summary>
        /// Event will be fired if the document will be removed from the cache
        /// </summary>
        public event DocumentHandler DocumentUnregistered
        {
            add
            {
                lock (this)
                {
                    m_documentUnregistered += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_documentUnregistered -= value;
                }
            }
        }

        #endregion

        #region			   |   Properties   |

        /// <summary>
        /// Returns the number of maximum cached documents
        /// </summary>
        public int MaxSize
        {
            get { return m_cache.MaxSize; }
        }

        /// <summary>
        /// Returns the number of the currently cached documents, at most MaxSize.
        /// </summary>
        public int Count
        {
            get { return m_cache.Count; }
        }

        #endregion

        #region			   |   public methods   |

        /// <summary>
        /// Clears the cache
        /// </summary>
        public void Clear()
        {
            m_cache.Clear();
        }

        /// <summary>
        /// Caches the specified document. The document will be 
        /// unloaded if the cache is full.
        /// </summary>
        /// <param name="document">document instance</param>
        public void AddDocument(IDocument document)
        {
            // The document must not be null, since FullName is read before anything else.
            Log.MethodEntry(document.FullName);
            m_cache.AddItem(new CachedDocument(document));
        }

        /// <summary>
        /// Removes the specified document from the cache but 
        /// does not unload it. If the document is not cached nothing will be done.
        /// </summary>
        /// <param name="document">document instance</param>
        public void RemoveDocument(IDocument document)
        {
            Log.MethodEntry(document.FullName);

            // A fresh wrapper is built for the lookup. Contains and RemoveItem are given this
            // wrapper, not one kept from AddDocument.
            CachedDocument item = new CachedDocument(document);
            //check if the document is chached
            if (!m_cache.Contains(item))
            {
                //document was never registered
                return;
            }
            
            //remove it so the cache removes the document without unloading
            item.RemovedFromCache = true;
            // The flag must be set before RemoveItem, because OnItemUnregistered reads
            // RemovedFromCache to skip the basic-model reload for manual removals.
            m_cache.RemoveItem(item);
        }

        #endregion

        #region			   |   private methods   |

        /// <summary>
        /// Called by the wrapped cache if a new item was registered.
        /// </summary>
        /// <param name="item">cached item</param>
        private void OnItemRegistered(object item)
        {
            // Only CachedDocument wrappers are ever handed to the wrapped cache.
            Require.IsTrue(item is CachedDocument);
            Log.MethodEntry(item);
            CachedDocument cachedDocument = item as CachedDocument;

            //the document has an reference, so set it to the normal state
            cachedDocument.Document.Fault = false;

            //inform the owner that the document loaded first time
            if (m_documentRegistered != null)
            {
                // Fault is cleared before listeners run, so they see the document in the normal
                // state.
                m_documentRegistered(cachedDocument.Document);
            }
        }

        /// <summary>
        /// Called by the wrapped cache if an item was unregistered.
        /// </summary>
        /// <param name="item">cached item</param>
        private void OnItemUnregistered(object item)
        {
            Require.IsTrue(item is CachedDocument);
            Log.MethodEntry(item);
            CachedDocument cachedDocument = item as CachedDocument;

            //document has no reference, so set it to the unloaded state
            cachedDocument.Document.Fault = true;


            //document will be reloaded with the basic model if it is not removed manually
            if (!cachedDocument.RemovedFromCache)
            {
                // The reload runs after Fault is set to true and before listeners are told, so
                // listeners receive the document already reloaded with the basic model.
                IDocumentSerialization serialization = DocumentSerializerFactory.Create();
                serialization.Load(cachedDocument.Document, ModelType.Basic);
            }

            //inform the owner that the document was unregistered from the cache
            if (m_documentUnregistered != null)
            {
                // Listeners are told for both manual removal and other unregistration, after the
                // fault and reload steps.
                m_documentUnregistered(cachedDocument.Document);
            }
        }
        #endregion

        #region				|   private fields   |

        [NonSerialized]
        private static Log Log = new Log();

        private ICache m_cache;
        private DocumentHandler m_documentRegistered;
        private DocumentHandler m_documentUnregistered;
        #endregion
    }
} 
