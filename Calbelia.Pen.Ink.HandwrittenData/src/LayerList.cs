/*
 * Keeps an ordered list of layers in an ArrayList and offers indexing, enumeration, lookup by
 * download id, array conversion and deep cloning. Layers keep insertion order, so Last is the most
 * recently added layer until Clear empties the list. The static constructor registers the list's
 * adapter factory for this type and the SDK LayerList type.
 */
using System;
using System.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	[Serializable]
	internal sealed class LayerList : AdaptableObject, ILayerList
	{
		private const int InitialCapacity = 2;				// Initial capacity for ArrayList
		private ArrayList m_layers;							// ArrayList of Layers

		static LayerList()
		{
			// Register adapters
			IAdapterManager adaptMan = Platform.AdapterManager;
			IAdapterFactory fact = new LayerListAdapterFactory();
			adaptMan.RegisterAdapters(fact, typeof(LayerList));
			adaptMan.RegisterAdapters(fact, typeof(Calbelia.Pen.Ink.Sdk.LayerList));
		}

		public LayerList()
		{
			m_layers = new ArrayList(InitialCapacity);
		}

		public LayerList Clone()
		{
			return (LayerList) ((ICloneable) this).Clone();
		}

		object ICloneable.Clone()
		{
			// Each element is cast to Layer and cloned, so the copy shares no layer objects with
			// this list, and an ILayer of another class added through Add makes cloning throw
			// InvalidCastException. The capacity is carried over.
			LayerList clone = new LayerList();
			clone.m_layers = new ArrayList(Layers.Capacity);

			foreach (Layer layer in this.Layers)
			{
				clone.m_layers.Add(layer.Clone());
			}

			return clone;
		}
		
		private ArrayList Layers
		{
			get
			{
				return m_layers;
			}
		}
		public IEnumerator GetEnumerator()
		{
			return Layers.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return Layers.Count;
			}
		}

		public ILayer this[int index]
		{
			get
			{
				return (ILayer) Layers[index];
			}
		}

		public ILayer Last
		{
			get
			{
				// Returns null on an empty list instead of throwing.
				return Count <= 0 ? null : (ILayer) Layers[Count - 1];
			}
		}

        /// <summary>
        /// A linear scan that returns the first layer with the id, or null; a later layer with the
        /// same id is never returned.
        /// </summary>
        public ILayer GetFromDownloadId(int downloadId)
        {
            foreach (ILayer layer in Layers)
            {
                if (layer.DownloadId == downloadId)
                {
                    return layer;
                }
            }

            return null;
		}

		public ILayer[] ToArray()
		{
			return (ILayer[]) Layers.ToArray(typeof(ILayer));
		}

		public int Add(ILayer layer)
		{
			// Returns the zero-based index where the layer was stored; null and duplicate layers
			// are accepted.
			return Layers.Add(layer);
		}

		public void Clear()
		{
			Layers.Clear();
		}
	}
}
