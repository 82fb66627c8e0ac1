using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// Represents the repository of all the plug-ins.
	/// </summary>
	[Serializable]
	public class PlugInRepository
	{
		/// <summary>
		/// Keyed by "plugInId.actionId" strings built by KeyFor, so one plug-in can hold at most
		/// one point per action id.
		/// </summary>
		private Hashtable m_automationPoints;

		/// <summary>
		/// Constructs a new repository.
		/// </summary>
		public PlugInRepository()
		{
			m_automationPoints = new Hashtable();
		}

		/// <summary>
		/// Returns the automation point for the specified action id and plugin id or <see langword="null"/> if the action does not exist.
		/// </summary>
		/// <param name="actionId">Action id.</param>
		/// <param name="plugInId">Plug-in id.</param>
		/// <returns>Automation point for the action. <see langword="null"/> if not found.</returns>
		public AutomationPoint this[string actionId, string plugInId]
		{
			get
			{
				// Returns null for an unknown key; the "as" cast also turns any non-point value
				// into null.
				return m_automationPoints[KeyFor(actionId, plugInId)] as AutomationPoint;
			}
		}

		/// <summary>
		/// Returns a value indicating if an automation point is in the repository.
		/// </summary>
		/// <param name="automationPoint"><see cref="AutomationPoint"/> automation point.</param>
		/// <returns>True if in the collection, false otherwise.</returns>
		public bool Contains(AutomationPoint automationPoint)
		{
			// Membership is by key only, so a point with the same ids but other fields such as
			// Enabled counts as already present.
			return m_automationPoints.Contains(KeyFor(automationPoint));
		}

		/// <summary>
		/// Returns the number of points.
		/// </summary>
		/// <value>
		/// A positive <see cref="System.Int32"/> value representing the number of points in the repository.
		/// </value>
		public int Count
		{
			get
			{
				return m_automationPoints.Count;
			}
		}

		/// <summary>
		/// Gets all the automation points.
		/// </summary>
		/// <value>
		/// A <see cref="AutomationPointCollection"/> representing a collection of all the points of automation
		/// whether they are enabled or not.
		/// </value>
		public AutomationPointCollection AllAutomationPoints
		{
			get
			{
				// A fresh snapshot each call, in hashtable order, which is unspecified; sort it if
				// order matters.
				return new AutomationPointCollection(m_automationPoints.Values);
			}
		}

		/// <summary>
		/// Gets all the enabled or disable automation points.
		/// </summary>
		/// <value>
		/// A <see cref="AutomationPointCollection"/> representing a collection of all the points of automation
		/// which are either enabled or not.
		/// </value>
		public AutomationPointCollection EnabledAutomationPoints(bool enabled)
		{
			// Selects the points whose Enabled flag equals the argument, so false returns the
			// disabled ones.
			AutomationPointCollection points = AutomationPointCollection.Empty;
			foreach (AutomationPoint point in this.AllAutomationPoints)
			{
				if (point.Enabled == enabled)
				{
					points.Add(point);
				}
			}

			return points;
		}

		/// <summary>
		/// Gets all the <see cref="AutomationPoint"/> instances for the specified application.
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		/// <returns><see cref="AutomationPointCollection"/> for all the points implemented to access the application.</returns>
		public AutomationPointCollection AutomationPointsForApplication(string applicationId)
		{
			AutomationPointCollection points = AutomationPointCollection.Empty;
			foreach (AutomationPoint point in this.AllAutomationPoints)
			{
				if (point.ApplicationId == applicationId)
				{
					points.Add(point);
				}
			}

			return points;
		}

		/// <summary>
		/// Gets all the <see cref="AutomationPoint"/> instances for the specified action.
		/// </summary>
		/// <param name="actionId">The action id.</param>
		public AutomationPointCollection AutomationPointsForAction(string actionId)
		{
			AutomationPointCollection points = AutomationPointCollection.Empty;
			foreach (AutomationPoint point in this.AllAutomationPoints)
			{
				if (point.ActionId == actionId)
				{
					points.Add(point);
				}
			}

			return points;
		}

		/// <summary>
		/// Gets all the <see cref="AutomationPoint"/> instances for the specified application and action.
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		/// <param name="actionId">The action id.</param>
		public AutomationPointCollection AutomationPointsForApplicationAndAction(string applicationId, string actionId)
		{
			AutomationPointCollection points = AutomationPointCollection.Empty;
			foreach (AutomationPoint point in this.AllAutomationPoints)
			{
				if (point.ApplicationId == applicationId && point.ActionId == actionId)
				{
					points.Add(point);
				}
			}

			return points;
		}

		/// <summary>
		/// Returns a value indicating if a plug-in is available.
		/// </summary>
		/// <param name="plugInId">Plugin identifier.</param>
		/// <returns>A <see cref="System.Boolean"/> indicating <see langword="true"/> if the plugin is available, <see langword="false"/> otherwise.</returns>
		/// <remarks>
		/// A plug-in is considered available if there is at least one valid action for this plug-in.
		/// </remarks>
		public bool IsPlugInAvailable(string plugInId)
		{
			foreach (AutomationPoint point in AllAutomationPoints)
			{
				if (point.PlugInId == plugInId)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a value indicating if an action is available.
		/// </summary>
		/// <param name="actionId">Action id.</param>
		/// <returns>A <see cref="System.Boolean"/> indicating <see langword="true"/> if the action is available, <see langword="false"/> otherwise.</returns>
		public bool IsActionAvailable(string actionId)
		{
			foreach (AutomationPoint point in AllAutomationPoints)
			{
				if (point.ActionId == actionId)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Clears the repository of all the automation points.
		/// </summary>
		public void Clear()
		{
			m_automationPoints.Clear();
		}

		/// <summary>
		/// Adds an automation point for a specific action.
		/// </summary>
		/// <param name="automationPoint"><see cref="AutomationPoint"/> automation point.</param>
		/// <remarks>
		/// The automation point must not already be in the repository.
		/// </remarks>
		public void Add(AutomationPoint automationPoint)
		{
			// Adding a second point with the same plug-in and action ids fails with
			// BadUsageException.
			Require.IsFalse(this.Contains(automationPoint), string.Format("Automation point '{0}' already exists", automationPoint.ToString()), typeof(BadUsageException));
			m_automationPoints.Add(KeyFor(automationPoint), automationPoint);
		}

		/// <summary>
		/// Removes an automation point for a specific action.
		/// </summary>
		/// <param name="automationPoint"><see cref="AutomationPoint"/> automation point.</param>
		/// <remarks>
		/// The automation point must be in the repository.
		/// </remarks>
		public void Remove(AutomationPoint automationPoint)
		{
			// Removes whatever point is stored under the same key, not necessarily the instance
			// passed in.
			Require.IsTrue(this.Contains(automationPoint), string.Format("Automation point '{0}' does not exists", automationPoint.ToString()), typeof(BadUsageException));
			m_automationPoints.Remove(KeyFor(automationPoint));
		}

		/// <summary>
		/// Gets the automation points key for the needed by the repository from an automation point.
		/// </summary>
		/// <param name="automationPoint">Automation point.</param>
		/// <returns>The key for the automation point.</returns>
		protected static string KeyFor(AutomationPoint automationPoint)
		{
			return KeyFor(automationPoint.ActionId, automationPoint.PlugInId);
		}

		/// <summary>
		/// Gets the automation points key for the needed by the repository from a specific pair of plug-in and action.
		/// </summary>
		/// <param name="actionId">Action id.</param>
		/// <param name="plugInId">Plug-in id.</param>
		/// <returns>The key for the automation point.</returns>
		private static string KeyFor(string actionId, string plugInId)
		{
			// Plug-in id first, then action id; e.g. plug-in "P" and action "A" give "P.A". A dot
			// inside an id can make two different pairs produce the same key.
			return string.Format("{0}.{1}", plugInId, actionId);
		}
	}
}
