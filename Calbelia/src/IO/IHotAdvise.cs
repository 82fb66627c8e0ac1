using System;

namespace Calbelia.IO
{
	/// <summary>
	/// Exposes direct data write capability (hot advise).
	/// </summary>
	public interface IHotAdvise
	{
		/// <summary>
		/// Sends the specified data directly to the device (hot advise).
		/// </summary>
		/// <param name="data">A reference to an array of <see cref="T:System.Byte"/> containing the data to write.</param>
		/// <param name="offset">The zero-based offset in the buffer at which to begin retrieving bytes.</param>
		/// <param name="count">The maximum number of bytes to read. Less bytes can be read if the end of the stream is reached.</param>
        /// <param name="msTimeout">The maximum number of milliseconds to wait, or <see cref="System.Threading.Timeout.Infinite"/> to finish immediately.</param>
		void HotAdvise(byte[] data, int offset, int count, int msTimeout);
	}
}
