/*
 * Implements IVolume as a fixed volume that cannot change: it reports unmuted, level 0 with
 * minimum and maximum also 0, and scalar 1.0, and its setters do nothing. Each VolumeChanged
 * subscriber receives that state once, at subscription.
 */
using System;

namespace Calbelia.IO.Audio
{
    public class NullVolume : IVolume
    {
        string m_id;
        public NullVolume(string id)
        {
            m_id = id;
        }
        #region IVolume Members
        public event EventHandler VolumeChanged
        {
            add
            {
                // Invokes the handler synchronously with an empty Guid as context and does not
                // store it, so removing a handler has nothing to undo.
                value(this, new VolumeChangedArgs(Mute, Level, LevelScalar, Guid.Empty));
            }
            remove
            {
                // nothing to do
            }
        }

        public string Id
        {
            get { return m_id; }
        }

        public float Maximum
        {
            get { return 0.0f; }
        }

        public float Minimum
        {
            get { return 0.0f; }
        }

        public float Level
        {
            get { return 0.0f; }
        }

        public float LevelScalar
        {
            // Reads full scale even though Level, Minimum and Maximum are all 0.
            get { return 1.0f; }
        }

        public bool Mute
        {
            get { return false; }
        }

        public void SetLevel(float leveldB, Guid context)
        {
            // nothing to do
        }

        public void SetLevelScalar(float level, Guid context)
        {
            // nothing to do
        }

        public void SetMute(bool mute, Guid context)
        {
            // nothing to do
        }

        #endregion
    }
}
