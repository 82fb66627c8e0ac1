/*
 * Delegate signature that pairs a Delegates.RemoteEvent handler with a SocketException.
 */
namespace Calbelia.Runtime.Remoting
{
	using System.Net.Sockets;

	public delegate void SocketErrorHandler(Delegates.RemoteEvent handler, SocketException e);
}
