using System;
using System.Diagnostics.CodeAnalysis;

namespace Calbelia.Diagnostics.Log
{
	/// <summary>Provides an event argument that carries log data.</summary>
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[Serializable]
	public class MissingLogItemArgs : EventArgs
	{
		/// <summary>Initializes a new instance of the <see cref="MissingLogItemArgs"/> class.</summary>
		/// <param name="begin">The starting sequence id of the missing sequence of log items.</param>
		/// <param name="end">The one-past ending sequence id of the missing sequence of log items.</param>
		public MissingLogItemArgs(int begin, int end)
		{
			m_begin = begin;
			m_end = end;
		}

		/// <summary>Returns the starting sequence id of the missing sequence of log items.</summary>
		public int Begin { get { return m_begin; } }

		/// <summary>Returns the one-past ending sequence id of the missing sequence of log items.</summary>
		public int End { get { return m_end; } }

		/// <summary>Returns the starting sequence id of the missing sequence of log items.</summary>
		public int FirstSequenceId { get { return m_begin; } }

		/// <summary>Returns the ending sequence id of the missing sequence of log items.</summary>
		public int LastSequenceId { get { return m_end - 1; } }

		private int m_begin;
		/// <summary>
		/// End is exclusive: Begin 5 and End 8 mean items 5, 6 and 7 are missing, and
		/// LastSequenceId is 7. Equal values would give a LastSequenceId below FirstSequenceId.
		/// </summary>
		private int m_end;
	}
}
