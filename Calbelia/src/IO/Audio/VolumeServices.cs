/*
 * Converts between 0..1 scalar and decibel levels relative to a volume's Maximum, clamped at its
 * Minimum.
 */
using System;

namespace Calbelia.IO.Audio
{
    public class VolumeServices
    {
        public static float ToLog(float level, IVolume v)
        {
            float minimum = v.Minimum;
            // For example, 0.5 with Maximum 0 gives about -6 dB; 0 gives negative infinity, which
            // is replaced by Minimum.
            float maximum = (float)(20 * Math.Log10(level)) + v.Maximum;
            if( float.IsNegativeInfinity(maximum) || (maximum < minimum) )
            {
                maximum = minimum;
            }
            return maximum;
        }

        public static float ToScalar(float leveldB, IVolume v)
        {
            return ((leveldB <= v.Minimum)
                        ? 0.0f
                        : (float)Math.Pow(10, (leveldB - v.Maximum) / 20));
        }
    }
}
