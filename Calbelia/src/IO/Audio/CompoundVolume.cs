/*
 * Combines several child volume controls into one compound control whose minimum, maximum, level
 * and mute state are derived from the children, and pushes changes made on the compound back out
 * to them. Base keeps the children in a dictionary keyed by id and listens to each child's
 * VolumeChanged event. On each change it recomputes its cached aggregates through Refresh, which
 * asks the subclass for GetMinimum, GetMaximum and GetLevel. Serial sums the children's decibel
 * values and Parallel averages them, and both spread a new compound level over the children by
 * proportional interpolation. Writes to children carry a private context Guid, so the child events
 * they cause are ignored.
 */
using System;
using System.Collections.Generic;

using Calbelia.Diagnostics.Log;

namespace Calbelia.IO.Audio
{
	/// <summary>
	/// Only a container for the nested compound types; an instance holds no state.
	/// </summary>
	public class CompoundVolume
	{
		#region Constructors

		public CompoundVolume()
		{
		}

		#endregion

		#region Classes
		#region Base

		/// <summary>
		/// The public properties read cached aggregates, which are only as fresh as the last
		/// Refresh or subclass SetLevel; child access is guarded by a lock on the dictionary and
		/// subscriber access by a lock on the instance.
		/// </summary>
		public abstract class Base : ICompoundVolume
		{
			#region Constructors

			public Base(string id)
			{
				m_id = id;
				m_volumes = new Dictionary<string, IVolume>();
			}

			#endregion

			#region Virtual Methods

			/// <summary>
			/// Converts the 0..1 scalar to decibels against this compound's own Minimum and Maximum
			/// and forwards to SetLevel. Serial and Parallel override SetLevel, so for them this
			/// leads straight into level distribution. With no children the call does nothing.
			/// </summary>
			public virtual void SetLevelScalar(float level, Guid context)
			{
			    lock(SyncVolumes)
			    {
                    if( m_volumes.Count == 0 )
                    {
                        return;
                    }
			    }
				SetLevel(VolumeServices.ToLog(level, this), context);
			}

			/// <summary>
			/// Serial and Parallel override this, so this base body only runs for other subclasses,
			/// where it converts to a scalar and forwards to SetLevelScalar.
			/// </summary>
			public virtual void SetLevel(float leveldB, Guid context)
			{
			    lock(SyncVolumes)
			    {
                    if( m_volumes.Count == 0 )
                    {
                        return;
                    }
			    }
				SetLevelScalar(VolumeServices.ToScalar(leveldB, this), context);
			}

			/// <summary>
			/// Mute is pushed to every child with LocalContext, so the events they raise in
			/// response are dropped by OnItemVolumeChanged. Subscribers are notified after the lock
			/// is released, with the caller's context. Repeating the current state or having no
			/// children raises nothing.
			/// </summary>
			public void SetMute(bool mute, Guid context)
			{
			    lock(SyncVolumes)
			    {
			        if( (m_volumes.Count == 0) || (mute == m_mute) )
			        {
			            return;
			        }
			        m_mute = mute;
			        foreach( IVolume volume in m_volumes.Values )
			        {
			            volume.SetMute(mute, LocalContext);
			        }
			    }
                RaiseVolumeChanged(context);
			}
			#endregion

			#region Protected Virtual Methods

			protected abstract float GetLevel();
			protected abstract float GetMaximum();
			protected abstract float GetMinimum();

			#endregion

			#region Event Handlers

			/// <summary>
			/// Events tagged LocalContext come from this compound's own writes and are skipped. Any
			/// other child change recomputes the aggregates, and Refresh re-raises with the child's
			/// context only if an aggregate actually moved.
			/// </summary>
			private void OnItemVolumeChanged(object sender, EventArgs e)
			{
				VolumeChangedArgs args = e as VolumeChangedArgs;
				if( args.Context == LocalContext )
				{
					return;
				}

				lock(SyncVolumes)
				{
					Refresh(args.Context);
				}
			}

			#endregion

			#region Properties
			#region Volume

			public string Id { get { return m_id; } }
			public float Maximum { get { return m_maximum; } }
			public float Minimum { get { return m_minimum; } }
			public float Level { get { return m_leveldB; } }
			/// <summary>
			/// Computed on each read from the cached dB level relative to Maximum; for example,
			/// Level -6 with Maximum 0 gives about 0.5.
			/// </summary>
			public float LevelScalar { get { return VolumeServices.ToScalar(m_leveldB, this); } }
			public bool Mute { get { return m_mute; } }

			#endregion
			#region Other

			/// <summary>
			/// Returns null for an unknown id rather than throwing.
			/// </summary>
			public IVolume this[string volumeId]
			{
				get
				{
					lock(SyncVolumes)
					{
						if( m_volumes.ContainsKey(volumeId) )
						{
							return m_volumes[volumeId];
						}
					}
					return null;
				}
			}

			/// <summary>
			/// Flattens nested compounds recursively, so the result holds only non-compound
			/// volumes; a new array is built on each call.
			/// </summary>
			public IVolume[] Leaves
			{
				get
				{
                    lock(SyncVolumes)
                    {
                        List<IVolume> volumes = new List<IVolume>(m_volumes.Count);
                        foreach( IVolume v in m_volumes.Values )
                        {
                            if( v is ICompoundVolume )
                            {
                                volumes.AddRange((v as ICompoundVolume).Leaves);
                            }
                            else
                            {
                                volumes.Add(v);
                            }
                        }
                        return volumes.ToArray();
                    }
				}
			}

			#endregion
			#endregion

			/// <summary>
			/// A child whose Id is already present is ignored. Refresh runs before the
			/// subscription, so the add itself raises at most one change. If the child is another
			/// compound, its add accessor calls back at once with Guid.Empty, which triggers one
			/// more Refresh.
			/// </summary>
			public void Add(IVolume volume, Guid context)
			{
			    lock(SyncVolumes)
			    {
			        string id = volume.Id;
			        if( m_volumes.ContainsKey(id) )
			        {
			            return;
			        }
			        Log.MethodEntry(id);
                    m_volumes[id] = volume;
                    Refresh(context);
                    volume.VolumeChanged += OnItemVolumeChanged;
			    }
			}

			/// <summary>
			/// Returns false for null or an id that is not present; otherwise it recomputes the
			/// aggregates without the child and stops listening to it.
			/// </summary>
			public bool Remove(IVolume volume, Guid context)
			{
			    lock(SyncVolumes)
			    {
                    if( volume == null )
                    {
                        return false;
                    }
                    string id = volume.Id;
                    if( !m_volumes.ContainsKey(id) )
                    {
                        return false;
                    }
			        Log.MethodEntry(id);
                    m_volumes.Remove(id);
                    Refresh(context);
                    volume.VolumeChanged -= OnItemVolumeChanged;
                    return true;
			    }
			}

            /// <summary>
            /// Callers hold the SyncVolumes lock because the subclass getters enumerate m_volumes.
            /// All four aggregates are compared with their caches, and a single event is raised if
            /// any of them differ; for example, a new child that changes only Maximum still
            /// notifies subscribers.
            /// </summary>
            protected void Refresh(Guid context)
            {
                bool changed = false;

                float minimum = GetMinimum();
                if( minimum != m_minimum )
                {
                    m_minimum = minimum;
                    changed = true;
                }
                float maximum = GetMaximum();
                if( maximum != m_maximum )
                {
                    m_maximum = maximum;
                    changed = true;
                }
                float level = GetLevel();
                if( level != m_leveldB )
                {
                    m_leveldB = level;
                    changed = true;
                }
                bool mute = GetMute();
                if( mute != m_mute )
                {
                    m_mute = mute;
                    changed = true;
                }
                if( changed )
                {
                    RaiseVolumeChanged(context);
                }
            }

            #region Muting

            /// <summary>
            /// The compound counts as muted when any child is muted; an empty set counts as
            /// unmuted.
            /// </summary>
            private bool GetMute()
            {
                foreach( IVolume volume in m_volumes.Values )
                {
                    if( volume.Mute )
                    {
                        return true;
                    }
                }
                return false;
            }
            #endregion

            #region Events

			/// <summary>
			/// Removing before adding keeps each handler subscribed at most once. The new handler
			/// is then called immediately, outside the lock, with the current state and Guid.Empty,
			/// so a subscriber needs no separate initial read.
			/// </summary>
			public event EventHandler VolumeChanged
			{
				add
				{
				    lock(SyncEvents)
				    {
				        m_volumeChanged -= value;
					    m_volumeChanged += value;
				    }
                    value(this, new VolumeChangedArgs(Mute, Level, LevelScalar, Guid.Empty));
				}
				remove
				{
				    lock(SyncEvents)
				    {
				        m_volumeChanged -= value;
				    }
				}
			}

            /// <summary>
            /// Takes a snapshot of the handler list under SyncEvents and invokes it outside the
            /// lock, so subscriptions that change during a raise do not affect that raise.
            /// </summary>
            protected void RaiseVolumeChanged(Guid context)
            {
                EventHandler h = null;
			    lock(SyncEvents)
			    {
			        if( m_volumeChanged != null )
			        {
			            h = m_volumeChanged.Clone() as EventHandler;
			        }
			    }
			    if( h != null )
			    {
			        h(this, CreateArgs(context));
			    }
            }

            protected object SyncVolumes { get { return m_volumes; } }
            /// <summary>
            /// Unique per instance; it tags the writes this compound makes to its children so the
            /// resulting child events can be recognised.
            /// </summary>
            protected readonly Guid LocalContext = Guid.NewGuid();

			private object SyncEvents { get { return this; } }

            private VolumeChangedArgs CreateArgs(Guid context)
            {
                return new VolumeChangedArgs(Mute, Level, LevelScalar, context);
            }

			#endregion

			#region Fields

			protected Dictionary<string, IVolume> m_volumes;
			/// <summary>
			/// Protected so that SetLevel in Serial and Parallel can store the new compound level
			/// directly instead of re-deriving it.
			/// </summary>
			protected float m_leveldB;

			private string m_id;
			private bool m_mute;
			private float m_minimum;
			private float m_maximum;
			private EventHandler m_volumeChanged;

			#endregion

			#region Logging

			private static Log Log = new Log();

			#endregion
		}

		#endregion
		#region Serial

		public class Serial : Base
		{
			#region Constructors

			public Serial(string id)
				: base(id)
			{
			}

			#endregion

			#region Protected Methods

			/// <summary>
			/// Levels add in decibels; for example, children at -6 and -10 dB give -16 dB. An empty
			/// set gives 0.
			/// </summary>
			protected override float GetLevel()
			{
				float leveldB = 0.0f;
				foreach( IVolume v in m_volumes.Values )
				{
					leveldB += v.Level;
				}
				return leveldB;
			}

			protected override float GetMaximum()
			{
				float maximum = 0.0f;
				foreach( IVolume v in m_volumes.Values )
				{
					maximum += v.Maximum;
				}
				return maximum;
			}

			protected override float GetMinimum()
			{
				float minimum = 0.0f;
				foreach( IVolume v in m_volumes.Values )
				{
					minimum += v.Minimum;
				}
				return minimum;
			}
			#endregion

			/// <summary>
			/// The target is clamped to [Minimum, Maximum]. An unchanged level returns without
			/// touching the children or raising an event. Otherwise each child is moved by the same
			/// fraction of its own range that the compound moves through.
			/// </summary>
			public override void SetLevel(float leveldB, Guid context)
			{
				float min;
				float dB;
				int count;
			    lock(SyncVolumes)
			    {
                    if( m_volumes.Count == 0 )
                    {
                        return;
                    }
                    // In a serial arrangement, the SUM of each volume's level 
                    // and min/max must equal the mixer's level/min/max.

                    // Clip to the device's min and max values.
                    min = Math.Min(Math.Max(leveldB, Minimum), Maximum);
                    // Is there anything to do?
                    if( min == m_leveldB )
                    {
                        return;
                    }

                    // Save the current value.
                    dB = m_leveldB;
                    // Update this volume's level.
                    m_leveldB = min;

                    // Are there any child volumes to update?
                    count = m_volumes.Count;
                    if( count > 0 )
                    {
                        float maximum;
                        float minimum;
                        float level;
                        float val;

                        // Set each volume's value.
                        foreach( IVolume vol in m_volumes.Values )
                        {
                            // Get the values for this volume.
                            maximum = vol.Maximum;
                            minimum = vol.Minimum;
                            level = vol.Level;

                            // Update the device.
                            if( min > dB )
                            {
                                // Raising shrinks each child's headroom by the compound's ratio:
                                // with compound Maximum 0, old -40 and new -20 the headroom
                                // halves, so a child with maximum 0 at -20 goes to -10. The
                                // divisor is positive because the target exceeds dB and is at most
                                // Maximum.
                                val = maximum - (((maximum - level) * (Maximum - min)) / (Maximum - dB));
                            }
                            else
                            {
                                // Lowering scales the distance above minimum: with compound
                                // Minimum -120, old -60 and new -90 that distance halves, so a
                                // child with minimum -60 at -30 goes to -45. The divisor is
                                // positive because the target is below dB and at least Minimum.
                                val = minimum + (((level - minimum) * (min - Minimum)) / (dB - Minimum));
                            }
                            // LocalContext makes OnItemVolumeChanged ignore the events these
                            // writes cause, so m_leveldB keeps the clamped target.
                            vol.SetLevel(val, LocalContext);
                        }
                    }
			    }
                RaiseVolumeChanged(context);
			}
		}

		#endregion
		#region Parallel

		public class Parallel : Base
		{
			#region Constructors

			public Parallel(string id)
				: base(id)
			{
			}

			#endregion

			#region Protected Methods

			/// <summary>
			/// The compound value is the mean; for example, children at -6 and -10 dB give -8. An
			/// empty set returns 0 before any division.
			/// </summary>
			protected override float GetLevel()
			{
			    int count = m_volumes.Count;
                if( count == 0 )
                {
                    return 0.0f;
                }
                float leveldB = 0.0f;
                foreach( IVolume v in m_volumes.Values )
                {
                    leveldB += v.Level;
                }
                return leveldB / count;
			}

			protected override float GetMaximum()
			{
			    int count = m_volumes.Count;
                if( count == 0 )
                {
                    return 0.0f;
                }
                float maximum = 0.0f;
                foreach( IVolume v in m_volumes.Values )
                {
                    maximum += v.Maximum;
                }
                return maximum / count;
			}

			protected override float GetMinimum()
			{
			    int count = m_volumes.Count;
                if( count == 0 )
                {
                    return 0.0f;
                }
                float minimum = 0.0f;
                foreach( IVolume v in m_volumes.Values )
                {
                    minimum += v.Minimum;
                }
                return minimum / count;
			}
			#endregion

			/// <summary>
			/// Uses the same clamping and proportional interpolation as Serial.SetLevel; only the
			/// Minimum and Maximum it interpolates against are averages rather than sums.
			/// </summary>
			public override void SetLevel(float leveldB, Guid context)
			{
				float min;
				float dB;
				int count;
			    lock(SyncVolumes)
			    {
                    if( m_volumes.Count == 0 )
                    {
                        return;
                    }
                    // In a parallel arrangement, the average of all the device's levels
                    // and min/max must equal the mixer's level/min/max.

                    // Clip to the device's min and max values.
                    min = Math.Min(Math.Max(leveldB, Minimum), Maximum);
                    // Is there anything to do?
                    if( min == m_leveldB )
                    {
                        return;
                    }

                    // Save the current value.
                    dB = m_leveldB;
                    // Update this volume's level.
                    m_leveldB = min;

                    // Are there any child volumes to update?
                    count = m_volumes.Count;
                    if( count > 0 )
                    {
                        float maximum;
                        float minimum;
                        float val;
                        float level;

                        // Set each volume's value.
                        foreach( IVolume vol in m_volumes.Values )
                        {
                            // Get the values for this volume.
                            maximum = vol.Maximum;
                            minimum = vol.Minimum;
                            level = vol.Level;

                            // Update the device.
                            val = (
                                (min > dB)
                                    ? maximum - (((maximum - level) * (Maximum - min)) / (Maximum - dB))
                                    : minimum + (((level - minimum) * (min - Minimum)) / (dB - Minimum)));
                            vol.SetLevel(val, LocalContext);
                        }
                    }
                }
                RaiseVolumeChanged(context);
			}
		}
		#endregion
		#endregion
	}
}
