using System;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// Represents the point of extensibility exposed by a plug-in.
	/// </summary>
	[Serializable]
	public class AutomationPoint
	{
		/// <summary>
		/// Not serialized, so after deserialization Action is null while the copied id and
		/// description fields remain.
		/// </summary>
		[NonSerialized]
		private Calbelia.PlugIns.Core.Runtime.Metadata.Action m_action;
		/// <summary>
		/// Gets the unique id of the action.
		/// </summary>
		/// <value>
		/// Unique identifier to the action.
		/// </value>
		public string ActionId
		{
			get
			{
				return m_actionId;
			}
		}
		private string m_actionId;
		/// <summary>
		/// Gets the description of the action.
		/// </summary>
		/// <value>
		/// Description of the action.
		/// </value>
		public string ActionDescription
		{
			get
			{
				return m_actionDescription;
			}
		}
		private string m_actionDescription;
		/// <summary>
		/// Gets the id of the application required by the AutomationPoint.
		/// </summary>
		/// <value>
		/// Unique identifier of the application to use the action.
		/// </value>
		public string ApplicationId
		{
			get
			{
				return m_applicationId;
			}
		}
		private string m_applicationId;
		/// <summary>
		/// Gets the description of the application.
		/// </summary>
		/// <value>
		/// Description of the application to use the action.
		/// </value>
		public string ApplicationDescription
		{
			get
			{
				return m_applicationDescription;
			}
		}
		private string m_applicationDescription;
		/// <summary>
		/// The unique identifier of the plugin.
		/// </summary>
		/// <value>
		/// String representing the plugin's unique identifier.
		/// </value>
		public string PlugInId
		{
			get
			{
				return m_plugInId;
			}
		}
		private string m_plugInId;
		/// <summary>
		/// Gets the index of the label.
		/// </summary>
		/// <value>
		/// A <see cref="System.Int32"/> representing the button index.
		/// </value>
		public int Index
		{
			get
			{
				return m_index;
			}
		}
		private int m_index;
		/// <summary>
		/// Gets a value indicating if the label is generic or not.
		/// </summary>
		/// <value>
		/// Label is generic.
		/// </value>
		public bool Generic
		{
			get
			{
				return m_generic;
			}
		}
		private bool m_generic;
		/// <summary>
		/// Gets a value indicating if the label is enabled or not.
		/// </summary>
		/// <value>
		/// The label is enabled.
		/// </value>
		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}
		private bool m_enabled;
		/// <summary>
		/// Creates a new automation point.
		/// </summary>
		/// <param name="actionId">The unique id of the action.</param>
		/// <param name="actionDescription">Description of the action.</param>
		/// <param name="applicationId">The id of the application.</param>
		/// <param name="applicationDescription">Description of the application.</param>
		/// <param name="plugInId">The unique identifier of the plugin.</param>
		/// <param name="index">The index of the label.</param>
		/// <param name="generic">A value indicating if the label is generic.</param>
		/// <param name="enabled">A value indicating if the label is enabled.</param>
		public AutomationPoint(string actionId, string actionDescription, string applicationId, string applicationDescription, string plugInId, int index, bool generic, bool enabled)
		{
			m_actionId = actionId;
			m_actionDescription = actionDescription;
			m_applicationId = applicationId;
			m_applicationDescription = applicationDescription;
			m_plugInId = plugInId;
			m_index = index;
			m_generic = generic;
			m_enabled = enabled;
		}

		/// <summary>
		/// Creates a new automation point from a manifest action.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="enabled">A value indicating if the label is enabled.</param>
		public AutomationPoint(Calbelia.PlugIns.Core.Runtime.Metadata.Action action, bool enabled)
		{
			// Description is the localized text resolved at construction, so later resource
			// changes do not reach this point.
			m_actionId = action.Id;
			m_actionDescription = action.Description;

			// A manifest without a Requires application falls back to "NoApplication", which also
			// makes the point match AutomationPointsForApplication("NoApplication").
			Calbelia.PlugIns.Core.Runtime.Metadata.Requires requires = action.Manifest.Requires;
			if (requires != null && requires.Application != null)
			{
				m_applicationId = requires.Application.Id;
				m_applicationDescription = requires.Application.Description;
			}
			else
			{
				m_applicationId = Metadata.Constants.Application.NoApplication;
				m_applicationDescription = string.Empty;
			}
			
			m_plugInId = action.Manifest.Id;
			
			m_index = action.Index;
			m_generic = action.Manifest.Generic;
			m_enabled = enabled;
			// Kept so callers can reach the manifest action; Equals, GetHashCode and ToString
			// ignore it.
			m_action = action;
		}

		/// <summary>
		/// Creates an empty automation point.
		/// </summary>
		private AutomationPoint() : this(string.Empty, string.Empty, Metadata.Constants.Application.NoApplication, string.Empty, string.Empty, -1, false, true)
		{
		}

		/// <summary>
		/// Generate a hashcode specific for this instance.
		/// </summary>
		/// <returns>Hashcode.</returns>
		public override int GetHashCode()
		{
			// Hashing the same fields Equals compares keeps the two consistent; Enabled is one of
			// them, so changing Enabled changes the hash of a stored instance.
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Returns a string representation of this <see cref="AutomationPoint"/>.
		/// </summary>
		/// <returns>Automation point as string.</returns>
		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})",
								ActionId,
								ActionDescription,
								ApplicationId,
								ApplicationDescription,
								PlugInId,
								Index,
								Generic,
								Enabled);
		}

		/// <summary>
		/// Performs a type safe comparison use <see cref="Equals"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Any non-AutomationPoint, including null, is unequal.
			if (!(obj is AutomationPoint))
			{
				return false;
			}
			return Equals(obj as AutomationPoint);
		}

		public bool Equals(AutomationPoint obj)
		{
			if (!object.ReferenceEquals(obj, null))
			{
				// Every field, Enabled included, must match; a null ActionId, description or id on
				// this instance throws NullReferenceException here.
				if (ActionId.Equals(obj.ActionId))
				{
					if (ActionDescription.Equals(obj.ActionDescription))
					{
						if (ApplicationId.Equals(obj.ApplicationId))
						{
							if (ApplicationDescription.Equals(obj.ApplicationDescription))
							{
								if (PlugInId.Equals(obj.PlugInId))
								{
									if (Index.Equals(obj.Index))
									{
										if (Generic.Equals(obj.Generic))
										{
											return Enabled.Equals(obj.Enabled);
										}
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the action.
		/// </summary>
		/// <value>
		/// A <see cref="Calbelia.PlugIns.Core.Runtime.Metadata.Action"/>
		/// </value>
		public Calbelia.PlugIns.Core.Runtime.Metadata.Action Action
		{
			get
			{
				return m_action;
			}
		}
	}
}
