/*
 * Holds the mapping from upper-cased handwritten tag ids to plug-in action ids, each with its own
 * header configuration, and keeps it in step with the enabled automation points. Get starts from
 * the stored configuration or a fresh one. It drops items whose action is no longer enabled, adds
 * tags from each action's IoTags metadata, then refreshes descriptions and header settings through
 * the items' Update. Lookups upper-case the requested id before comparing. Items tied to the "End"
 * action are left out whenever Configuration.EndMarkerAllowed is false.
 */
using System;

using System.Collections;

namespace Calbelia.Pen.Ink.IoTags
{
	[Serializable]
	public class TagConfiguration
	{
		public const string EndActionId = "End";

		// Constructor
		//============

		// Create a new instance from a previously created instance.
		public static TagConfiguration Get()
		{
			// Count the number of configuration updates.
			int updateCount = 0;

			Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points = Calbelia.PlugIns.Core.Runtime.Platform.Instance.PlugInRepository.EnabledAutomationPoints(true);
			TagConfiguration tagConfiguration = Configuration.TagConfiguration;
			if (tagConfiguration == null)
			{
				tagConfiguration = new TagConfiguration();
				// With nothing stored, construct is true, so tags are added even for actions that
				// already have items, and the field separator is taken from the metadata.
				updateCount += Merge(tagConfiguration, points, true);
			}
			else
			{
				// Stale items are removed before merging, so a disabled action's tags cannot block
				// new ones, and only actions without any item yet get their tags added.
				updateCount += RemoveUnusedActions(tagConfiguration, points);
				updateCount += Merge(tagConfiguration, points, false);
			}

			// Runs after merging so new and old items alike pick up the current action description
			// and header metadata.
			updateCount += tagConfiguration.Update(points);

			return tagConfiguration;
		}

		private static int Merge(TagConfiguration tagConfiguration, Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points, bool construct)
		{
			// Count the number of configuration updates.
			int updateCount = 0;

			Calbelia.PlugIns.Core.Runtime.Metadata.Action action;

			Calbelia.Pen.Ink.PlugIns.Metadata.IoTags ioTags;


			foreach (Calbelia.PlugIns.Core.Runtime.AutomationPoint point in points)
			{
				action = point.Action;

				// Only actions whose metadata child is an IoTags block contribute tags; all others
				// are skipped.
				ioTags = action.AnyChild as Calbelia.Pen.Ink.PlugIns.Metadata.IoTags;
				if (ioTags != null)
				{
					updateCount += tagConfiguration.Merge(ioTags, construct);
				}
			}

			return updateCount;
		}

		// Remove all head actions that are not listed in the points parameter.
		private static int RemoveUnusedActions(TagConfiguration tagConfiguration, Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points)
		{
			// Count the number of configuration updates.
			int updateCount = 0;

			// Items returns a fresh array, so removing from m_items inside this loop does not
			// disturb the enumeration.
			foreach (TagConfigurationItem item in tagConfiguration.Items)
			{
				if (GetAutomationPoint(points, item.ActionId) == null)
				{
					tagConfiguration.Remove(item);
					updateCount++;
				}
			}

			return updateCount;
		}


		/// <summary>
		/// Linear search returning the first point with a matching action id, or null when none
		/// matches.
		/// </summary>
		private static Calbelia.PlugIns.Core.Runtime.AutomationPoint GetAutomationPoint(Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points, string actionId)
		{
			foreach (Calbelia.PlugIns.Core.Runtime.AutomationPoint point in points)
			{
				if (point.ActionId == actionId)
				{
					return point;
				}
			}

			return null;
		}

		/// <summary>
		/// Used by Get when no configuration is stored: separator ";" and no items.
		/// </summary>
		private TagConfiguration()
		{
			this.m_headerFieldSeparator = ";";
			this.m_items = new ArrayList();
		}

		public TagConfiguration(string headerFieldSeparator, TagConfigurationItem[] items)
		{
			this.m_headerFieldSeparator = headerFieldSeparator;
			// Passed items go through the same end-marker filter as merged ones.
			this.m_items = TagConfiguration.GetValidItems(items);
		}

		// Properties
		//===========
		public TagConfigurationItem[] Items
		{
			get
			{
				// Returns a copy, so callers cannot add or remove items except through Add and
				// Remove.
				return (TagConfigurationItem[])this.m_items.ToArray(typeof(TagConfigurationItem));
			}
		}

		public TagConfigurationItem this[string tagId]
		{
			get
			{
				// Only the lookup key is upper-cased, so a stored item whose Id holds lower-case
				// letters never matches. A null tagId throws here. Example: "end" becomes "END"
				// and finds an item with Id "END".
				string normalizedTagId = Normalize(tagId);

				foreach (TagConfigurationItem item in this.m_items)
				{
					if (item.Id == normalizedTagId)
					{
						return item;
					}
				}

				return null;
			}
		}

		public TagConfigurationItem EndTag
		{
			get
			{
				foreach (TagConfigurationItem item in this.m_items)
				{
					if (item.IsEndTag)
					{
						return item;
					}
				}

				return null;
			}
		}

		// Methods
		//========
		public bool HasTag(string tagId)
		{
			return this[tagId] != null;
		}

		public bool HasEndTag(string tagId)
		{
			TagConfigurationItem item = this[tagId];

			return item != null && item.IsEndTag;
		}

		public string GetActionId(string tagId)
		{
			TagConfigurationItem item = this[tagId];

			if (item != null)
			{
				return item.ActionId;
			}

			// Unknown tags yield the string "NoAction" rather than null.
			return "NoAction";
		}

		public string EndTagId
		{
			get
			{
				TagConfigurationItem item = this.EndTag;
				if (item != null)
				{
					return item.Id;
				}

				return null;
			}
		}

		public string[] TagIds
		{
			get
			{
				ArrayList validIds = new ArrayList();
				foreach (TagConfigurationItem item in this.m_items)
				{
					// Items cleared by Invalidate have a null Id and are left out.
					if (item.Id != null)
					{
						validIds.Add(item.Id);
					}
				}

				return (string[])validIds.ToArray(typeof(string));
			}

		}

		public string HeaderFieldSeparator
		{
			get
			{
				return m_headerFieldSeparator;
			}

			set
			{
				this.m_headerFieldSeparator = value;
			}

		}
        
		public void Add(TagConfigurationItem item)
		{
			this.m_items.Add(item);
		}

		public void Remove(TagConfigurationItem item)
		{
			this.m_items.Remove(item);
		}

		private static ArrayList GetValidItems(TagConfigurationItem[] items)
		{
			if (Configuration.EndMarkerAllowed)
			{
				// When end markers are allowed, every passed item is kept unchanged, invalid ones
				// included.
				return new ArrayList(items);
			}

			// Collect valid tag items.
			ArrayList validItems = new ArrayList();
			foreach (TagConfigurationItem item in items)
			{
				if (!item.IsEndTag)
				{
					validItems.Add(item);
				}
			}

			return validItems;
		}

		private string Normalize(string tagId)
		{
			return tagId.ToUpper();
		}

		private bool HasActionId(string actionId)
		{
			foreach (TagConfigurationItem item in this.m_items)
			{
				if (item.ActionId == actionId)
				{
					return true;
				}
			}

			return false;
		}

		private int Merge(Calbelia.Pen.Ink.PlugIns.Metadata.IoTags ioTags, bool construct)
		{
			// Cannot create both tags <END> and <ENDHEAD> (done by the ProcessBody plugIn).
			string actionId = ioTags.Action.Id;
			// The end action adds nothing while end markers are disallowed.
			if (!Configuration.EndMarkerAllowed && actionId == EndActionId)
			{
				return 0;
			}

			// Count the number of entries updated.
			int count = 0;

			if (construct)
			{
				// Each merged IoTags block overwrites the separator in turn, so the last point
				// enumerated sets it.
				this.m_headerFieldSeparator = ioTags.FieldSeparator;
			}

			string actionDescription = ioTags.Action.Description;

			// A tag already claimed by any item is skipped, so the first action to register a tag
			// keeps it.
			if ((construct || !HasActionId(actionId)) && ioTags.IoTag != null)
			{
				foreach (Calbelia.Pen.Ink.PlugIns.Metadata.IoTag ioTag in ioTags.IoTag)
				{
					string tag = Normalize(ioTag.LocalizedTag);

					TagConfigurationItem item = this[tag];
					if (item == null)
					{
						// Every new item gets its own HeaderConfiguration built from the metadata
						// separator and that tag's entry.
						HeaderConfiguration header = new HeaderConfiguration(ioTags.FieldSeparator, ioTag);
						m_items.Add(new TagConfigurationItem(tag, actionId, actionDescription, header));
						count++;
					}
				}
			}

			return count;
		}

		private int Update(Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points)
		{
			// Count the number of entries updated.
			int updateCount = 0;

			foreach (TagConfigurationItem item in this.m_items)
			{
				// Total of the changes reported by all items.
				updateCount += item.Update(points);
			}

			return updateCount;
		}


		// Variables
		//==========
		private string m_headerFieldSeparator;
		private ArrayList m_items;
	}

	[Serializable]
	public class TagConfigurationItem
	{
		// Constructor
		//============
		public TagConfigurationItem(string tagId, string actionId, string actionDescription,
			HeaderConfiguration header)
		{
			this.m_id = tagId;
			this.m_actionId = actionId;
			this.m_actionDescription = actionDescription;
			this.m_header = header;
		}

		public override string ToString()
		{
			return String.Format("({0},{1})", m_id, m_actionId);
		}

		// Properties
		//===========
		public bool IsValid
		{
			get
			{
				// Invalidate makes this false by clearing the id; an empty id is also invalid.
				return m_id != null && m_id.Length > 0;
			}
		}

		public bool IsEndTag
		{
			get
			{
				return m_actionId == TagConfiguration.EndActionId;
			}
		}

		public string Id
		{
			get
			{
				return this.m_id;
			}

			set
			{
				this.m_id = value;
			}
		}

		public string ActionId
		{
			get
			{
				return this.m_actionId;
			}

			set
			{
				this.m_actionId = value;
			}
		}

		public string ActionDescription
		{
			get
			{
				return this.m_actionDescription;
			}

			set
			{
				this.m_actionDescription = value;
			}
		}

		public HeaderConfiguration Header
		{
			get
			{
				return this.m_header;
			}

			set
			{
				this.m_header = value;
			}
		}

		// Methods
		//========
		public void Invalidate()
		{
			this.m_id = null;
		}

		// This method returns the number of modifications applied to the configuration item.
		internal int Update(Calbelia.PlugIns.Core.Runtime.AutomationPointCollection points)
		{
			// Count the number of entries updated.
			int updateCount = 0;
 
			// When the action is not among the enabled points, the item is left unchanged and 0 is
			// returned.
			Calbelia.PlugIns.Core.Runtime.AutomationPoint point = points[this.m_actionId];
			if (point != null)
			{
				Calbelia.PlugIns.Core.Runtime.Metadata.Action action = point.Action;

				string actionDescription = action.Description;
				// A changed description counts as one update.
				if (actionDescription != this.m_actionDescription)
				{
					this.m_actionDescription = actionDescription;
					updateCount++;
				}

				Calbelia.Pen.Ink.PlugIns.Metadata.IoTags ioTags = action.AnyChild as Calbelia.Pen.Ink.PlugIns.Metadata.IoTags;
				if (ioTags != null && ioTags.IoTag != null)
				{
					foreach (Calbelia.Pen.Ink.PlugIns.Metadata.IoTag ioTag in ioTags.IoTag)
					{
						// Each IoTag entry of the action is applied to this item's header, and
						// their update counts are added together.
						updateCount += this.m_header.Update(ioTag);
					}
				}
			}


			return updateCount;
		}


		// Variables
		//==========
		private HeaderConfiguration m_header;
		private string m_id;
		private string m_actionId;
		/// <summary>
		/// The description is not serialized, so after deserialization it is null. The next Update
		/// then sees it differ from the action's description, copies it back, and counts one
		/// update.
		/// </summary>
		[NonSerialized]
		private string m_actionDescription;
	}
}
