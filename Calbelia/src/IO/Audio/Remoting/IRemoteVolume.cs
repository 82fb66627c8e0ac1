/*
 * Read-only volume range, level and mute state, with setters that take a Guid context; it inherits
 * IEventSender, and VolumeEvent lists one event.
 */
namespace Calbelia.IO.Audio.Remoting
{
	using System;
	using Calbelia.Runtime.Remoting;

	public interface IRemoteVolume : IEventSender
	{
		string Id { get; }

		float Maximum { get; }
		float Minimum { get; }
		float Level { get; }
		float LevelScalar { get; }
		bool Mute { get; }

		void SetLevel(float level, Guid context);
		void SetLevelScalar(float level, Guid context);
		void SetMute(bool mute, Guid context); 
	}

	public enum VolumeEvent
	{
		VolumeChanged
	}
}
