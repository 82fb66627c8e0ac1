/*
 * Forwards diagnostic and test commands from the shared ITestCommands interface to the library
 * pen. Properties and most methods pass their arguments through unchanged and return the library's
 * result. Two members, the out-parameter overload of KHeapGetSizes and GetTimeVerbose, always
 * throw NotSupportedException, and so does SendPidgetEvent. A TestCommands instance is created by
 * Pen.TestCommands on each read, around the library test-command object.
 */
using System;
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class TestCommands : ITestCommands {
        private Evmetix.Lpls30.DockingEngine.ITestCommands m_lplsObject;
        public TestCommands(Evmetix.Lpls30.DockingEngine.ITestCommands lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Both properties read and write the library flags directly, with no local state.
        /// </summary>
        public bool PspPortsConnected {
            get { return m_lplsObject.PspPortsConnected; }
            set { m_lplsObject.PspPortsConnected = value; }
        }

        public bool Slumber {
            get { return m_lplsObject.Slumber; }
            set { m_lplsObject.Slumber = value; }
        }

        public void WritePidget(string PageAddress, short PidgetId, int StrokeCount) {
            m_lplsObject.WritePidget(PageAddress, PidgetId, StrokeCount);
        }

        public void RemoveTimeStamp() {
            m_lplsObject.RemoveTimeStamp();
        }

        public void MasterReset() {
            m_lplsObject.MasterReset();
        }

        public void AddOutboxItem(
            int Count,
            string PageAddress,
            short Magic,
            int Status, string Address,
            string Message,
            string Url,
            string ServiceName) {
            // The outbox item fields are passed in the same order as declared, with no validation.
            m_lplsObject.AddOutboxItem(Count, PageAddress, Magic, Status, Address, Message, Url, ServiceName);
        }

        public void DfuDetach() {
            m_lplsObject.DfuDetach();
        }

        public int GetSegmentAttributes(int segment) {
            return m_lplsObject.GetSegmentAttributes(segment);
        }

        public void KHeapGetSizes() {
            // The parameterless call is forwarded, but its result is not available through this
            // wrapper.
            m_lplsObject.KHeapGetSizes();
        }

        public void KHeapGetSizes(out int pSize, out int pUsed, out int pAvail) {
            // The overload that would return the sizes throws, so callers cannot get heap figures
            // here.
            throw new NotSupportedException();
        }

        public void PageFillTest(string startPageAddress, int toPercent) {
            // The start address and percentage are passed on unchanged. Range checking is left to
            // the library.
            m_lplsObject.PageFillTest(startPageAddress, toPercent);
        }

        public void ProcDump() {
            m_lplsObject.ProcDump();
        }

        public void SoftDisconnect() {
            m_lplsObject.SoftDisconnect();
        }

        public void WriteStroke(string PageAddress, string strokeData) {
            m_lplsObject.WriteStroke(PageAddress, strokeData);
        }

        /// <summary>
        /// FsRead and FsWrite pass both the pen path and the PC path unchanged to the library.
        /// </summary>
        public void FsRead(string penPath, string pcPath) {
            m_lplsObject.FsRead(penPath, pcPath);
        }

        public void FsWrite(string penPath, string pcPath) {
            m_lplsObject.FsWrite(penPath, pcPath);
        }

        public void GetTimeVerbose(out int pSystemTimeSecond,
            out int pLastStrokeTimeSecond,
            out int pLastKnownTimeSecond,
            out int pNbosDiffSecond,
            out int pDasDiffSecond) {
            // Always throws. The verbose time breakdown is not available on this platform.
            throw new NotSupportedException();
        }

        public void SoftDisconnect2(int millis) {
            // The delay in milliseconds is passed through unchanged.
            m_lplsObject.SoftDisconnect2(millis);
        }

        public void FillPagesAdvanced(string startPageAddress,
            int level,
            bool increnemtPage,
            bool logicalPage,
            bool eraseStrokes,
            bool percent,
            int eraseStrokeLevel,
            string inputString) {
            // All eight arguments are forwarded in the same order, with no checks.
            m_lplsObject.FillPagesAdvanced(startPageAddress, level, increnemtPage, logicalPage, eraseStrokes, percent,
                eraseStrokeLevel, inputString);
        }

        public int SendPidgetEvent(string PageAddress, short PidgetId) {
            // Always throws, so no pidget event is sent and no value is returned.
            throw new NotSupportedException();
        }
    }
}
