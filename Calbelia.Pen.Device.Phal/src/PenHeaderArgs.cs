/*
 * Wraps one PenHeader as EventArgs so it can be sent as event data. The constructor stores the
 * given reference unchanged, and the property returns that same reference.
 */
namespace Calbelia.Pen.Device.Phal {
	// Dependencies -----------------------------------------------------------
	using System;
	//   ---------------------------------------------------------------------
	[Serializable]
	public class PenHeaderArgs : EventArgs {
		// State --------------------------------------------------------------
		private PenHeader m_penHeader;
		// Interface ----------------------------------------------------------
		public PenHeaderArgs( PenHeader penHeader ) {
			m_penHeader = penHeader;
		}
		public PenHeader PenHeader {
			get {
				return m_penHeader;
			}
		}
	}
}
