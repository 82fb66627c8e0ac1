/*
 * Describes one export target by its id, a display description, the plug-in that serves it and a
 * Generic flag that AvailableApplications.RemoveGeneric uses to drop entries. Equality and hashing
 * go by Id alone, so two instances with the same id but different plug-ins count as equal in
 * collections.
 */
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class Application
	{
		public Application(string id, string description, string plugInId, bool generic)
		{
			Require.IsNotEmpty(id, "id");
			Require.IsNotNull(description, "description");
			Require.IsNotEmpty(plugInId, "plugInId");

			Id = id;
			Description = description;
			PlugInId = plugInId;
			Generic = generic;
		}

		public string Id;
		public string Description;
		public string PlugInId;
		public bool Generic;

		public override string ToString()
		{
			return Description;
		}

		public override bool Equals(object obj)
		{
			// A null argument is rejected by the precondition instead of being answered with
			// false.
			Require.IsNotNull(obj, "obj");
			if (!(obj is Application))
			{
				return false;
			}

			return Equals(obj as Application);
		}

		public bool Equals(Application obj)
		{
			Require.IsNotNull(obj, "obj");
			// String.Equals is ordinal and case-sensitive, so "Word" and "word" count as different
			// applications.
			return (!object.ReferenceEquals(obj, null) && Id.Equals(obj.Id));
		}

		public override int GetHashCode()
		{
			// Hashes the id, which is what Equals compares.
			return Id.GetHashCode();
		}
	}
}
