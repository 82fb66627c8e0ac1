/*
 * Describes one layer as a contiguous range of stroke ids tagged with the download it came from,
 * plus an opaque Features object. The range covers ids from FirstStrokeIndex up to, but not
 * including, FirstStrokeIndex + StrokesCount. AddStrokes widens its end, and Shift moves its start
 * while keeping its length. The static constructor registers the layer's adapter factory for this
 * type and the SDK Layer type.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	[Serializable]
	internal sealed class Layer : AdaptableObject, ILayer
	{
        private int m_downloadId;
		private int m_firstStrokeIndex;
		private int m_strokesCount;
		
		private object m_features;

		private static Log log;

		static Layer()
		{
			// Log setup
			log = new Log();

			// Register adapters
			IAdapterManager adaptMan = Platform.AdapterManager;
			IAdapterFactory fact = new LayerAdapterFactory();
			adaptMan.RegisterAdapters(fact, typeof(Layer));
			adaptMan.RegisterAdapters(fact, typeof(Calbelia.Pen.Ink.Sdk.Layer));
		}

        /// <summary>
        /// Reached only through constructor chaining.
        /// </summary>
        private Layer()
		{
		}

        public Layer(int downloadId, int firstStrokeIndex, int strokesCount)
			: this()
		{
            DownloadId = downloadId;
			FirstStrokeIndex = firstStrokeIndex;
			StrokesCount = strokesCount;
		}

		/// <summary>
		/// Copies only the three counters; Features is not carried over, so Clone returns a layer
		/// with null Features.
		/// </summary>
		public Layer(Layer layer)
			: this(layer.DownloadId, layer.FirstStrokeIndex, layer.StrokesCount)
		{
		}

		public Layer Clone()
		{
			return (Layer) ((ICloneable) this).Clone();
		}

		object ICloneable.Clone()
		{
			return new Layer(this);
		}

		public override string ToString()
		{
            return string.Format(
                "(FirstStrokeIndex={0}, StrokesCount={1}, DownloadId={2})",
                FirstStrokeIndex, StrokesCount, DownloadId);
		}

        public int DownloadId
        {
            get
            {
                return m_downloadId;
            }
            set
            {
                m_downloadId = value;
            }
        }

        public int FirstStrokeIndex
        {
            get
            {
                return m_firstStrokeIndex;
            }
            set
            {
                m_firstStrokeIndex = value;
            }
        }

        public int StrokesCount
        {
            get
            {
                return m_strokesCount;
            }
            set
            {
                m_strokesCount = value;
            }
        }

		public bool Contains(IStroke stroke)
		{
            // For example, FirstStrokeIndex 10 with StrokesCount 5 accepts ids 10 to 14; a count
            // of zero or less accepts none.
            return stroke.Id >= FirstStrokeIndex && stroke.Id < FirstStrokeIndex + StrokesCount;
		}

		/// <summary>
		/// Widens the end of the range only; the start index stays where it is.
		/// </summary>
		public void AddStrokes(int nbStrokes)
		{
			StrokesCount += nbStrokes;
		}

		/// <summary>
		/// Adds nbStrokes to the start, so start 10 shifted by 3 becomes 13 and the same count then
		/// covers ids 13 to 17; negative values move the start down.
		/// </summary>
		public void Shift(int nbStrokes)
		{
			int idx = nbStrokes + m_firstStrokeIndex;
			FirstStrokeIndex = idx;
		}

		public object Features
		{
			get
			{
				return m_features;
			}

			set
			{
				m_features = value;
			}
		}
	}
}
