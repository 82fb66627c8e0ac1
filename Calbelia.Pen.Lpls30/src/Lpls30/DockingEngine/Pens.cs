/*
 * Exposes the library's pen collection as IPens. Indexing and enumeration return Pen wrappers
 * built on demand.
 */
using System.Collections;
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class Pens : IPens, IEnumerable {
        private Evmetix.Lpls30.DockingEngine.IPens m_lplsObject;
        public Pens(Evmetix.Lpls30.DockingEngine.IPens lplsObject) { m_lplsObject = lplsObject; }

        public int Count => m_lplsObject.Count;

        /// <summary>
        /// Converts the zero-based index to the library's one-based Item, so index 0 reads Item(1).
        /// Each access builds a new Pen.
        /// </summary>
        public IPen this[int index] => new Pen(m_lplsObject.Item(index + 1) as Evmetix.Lpls30.DockingEngine.IPen);

        public IEnumerator GetEnumerator() {
            return new PenEnumerator(m_lplsObject.GetEnumerator());
        }
    }
}
