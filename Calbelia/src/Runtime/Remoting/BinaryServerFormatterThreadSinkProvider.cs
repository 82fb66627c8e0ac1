/*
 * Adapts the standard binary server formatter sink provider so that the sink it builds is wrapped
 * in a BinaryServerFormatterThreadSink. Every other member forwards to the wrapped provider. Next,
 * channel data and TypeFilterLevel therefore behave exactly as they would on a plain binary
 * provider. Only CreateSink adds a layer, and it sits in front of the binary sink that the channel
 * would otherwise use.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;

namespace Calbelia.Runtime.Remoting
{
    /// <summary>
    /// Provides a provider for a "BinaryServerFormatterSink"
    /// </summary>
    internal class BinaryServerFormatterThreadSinkProvider : IServerChannelSinkProvider
    {
        private BinaryServerFormatterSinkProvider m_binaryProvider = null;

        public BinaryServerFormatterThreadSinkProvider()
        {
            m_binaryProvider = new BinaryServerFormatterSinkProvider();
        }
		/// <summary>
		/// This constructor takes the properties and provider data from remoting configuration and
		/// hands them on unchanged, so configured settings reach the inner provider.
		/// </summary>
		public BinaryServerFormatterThreadSinkProvider(IDictionary properties, ICollection providerData)
		{
			m_binaryProvider = new BinaryServerFormatterSinkProvider(properties, providerData);
		}

        //
        // IServerChannelSinkProvider pass-through implementation.
        //
        public IServerChannelSinkProvider Next
        {
            get 
            { 
                return m_binaryProvider.Next; 
            }
            set 
            { 
                m_binaryProvider.Next = value;
            }
        } // Next


        //
        // Inserts our custom sink into the channel
        // sink chain
        //
        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            // The inner provider builds the binary formatter sink, which is already chained to
            // Next. The wrapper becomes the sink the channel sees first.
            IServerChannelSink nextSink = m_binaryProvider.CreateSink(channel);
            return new BinaryServerFormatterThreadSink(nextSink);
        } // CreateSink

        public void GetChannelData(IChannelDataStore channelData)
        {
			m_binaryProvider.GetChannelData(channelData);
        } // GetChannelData

		[System.Runtime.InteropServices.ComVisible(false)]
		public TypeFilterLevel TypeFilterLevel
		{
			get 
			{ 
				// Forwarding the filter level means a configured deserialization level applies to
				// the binary sink that actually deserializes.
				return m_binaryProvider.TypeFilterLevel; 
			}
			set 
			{ 
				m_binaryProvider.TypeFilterLevel = value;
			}
		}
    } // class BinaryServerFormatterThreadSinkProvider
}
