/*
 * Wraps a library memory-status object as IMemoryStatus. It forwards the used and total counts for
 * parameters and strokes, read live on each call.
 */
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class MemoryStatus : IMemoryStatus {
        private Evmetix.Lpls30.DockingEngine.IMemoryStatus m_lplsObject;
        public MemoryStatus(Evmetix.Lpls30.DockingEngine.IMemoryStatus lplsObject) { m_lplsObject = lplsObject; }

        public int ParametersUsed => m_lplsObject.ParametersUsed;
        public int ParametersTotal => m_lplsObject.ParametersTotal;
        public int StrokesUsed => m_lplsObject.StrokesUsed;
        public int StrokesTotal => m_lplsObject.StrokesTotal;
    }
}
