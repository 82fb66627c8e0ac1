using System;

namespace Calbelia.IO
{
	/// <summary>
	/// Exposes direct data receive capability (hot sink).
	/// </summary>
	public interface IHotSink
	{
        /// <summary>
        /// Asynchronous form of HotWrite with the same buffer arguments. It returns nothing, so
        /// completion cannot be awaited through this interface.
        /// </summary>
        void BeginHotWrite(byte[] data, int offset, int count);

        /// <summary>
        /// Sends the specified data directly to the device (hot write).
        /// </summary>
        /// <param name="data">A reference to an array of <see cref="T:System.Byte"/> containing the data to write.</param>
        /// <param name="offset">The zero-based offset in the buffer at which to begin retrieving bytes.</param>
        /// <param name="count">The maximum number of bytes to read. Less bytes can be read if the end of the stream is reached.</param>
        void HotWrite(byte[] data, int offset, int count);
    }
}
