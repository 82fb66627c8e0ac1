/*
 * Adapts the library's pen enumerator so that each item comes out as a Pen wrapper. Moving and
 * resetting are forwarded unchanged.
 */
using System.Collections;
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class PenEnumerator : IEnumerator {
        private IEnumerator m_lplsObject;
        public PenEnumerator(IEnumerator lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Builds a new Pen on every read of Current. If the item is not a library IPen, the
        /// as-cast gives null and the Pen wraps null.
        /// </summary>
        public object Current => new Pen(m_lplsObject.Current as Evmetix.Lpls30.DockingEngine.IPen);

        public bool MoveNext() {
            return m_lplsObject.MoveNext();
        }

        public void Reset() {
            m_lplsObject.Reset();
        }
    }
}
