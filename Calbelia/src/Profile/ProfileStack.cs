/*
 * Layers several profiles into one, with index 0 of the list as the top, the most recently pushed
 * layer. Reads walk from the top down and return the first non-null result, so upper layers
 * override lower ones. Writes reach only the top layer, while removals reach every layer.
 * Principal-specific views are cut out by filtering layers on principal, or built through the top
 * layer's Create when no layer matches. ProfileRepository builds its CurrentUser-over-LocalMachine
 * registry stacks this way.
 */
using System;
using System.Collections;
using System.Data;
using System.Security;

using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Profile
{
	public class ProfileStack : BaseProfile
	{
		/// <summary>
		/// Layers ordered top first; once every layer is popped, TopProfile and the members using
		/// it throw from the ArrayList indexer.
		/// </summary>
		private ArrayList m_stack;

		public ProfileStack(IProfile profile)
		{
			this.m_stack = new ArrayList(1);
			this.InternalPush(profile);
		}

		public override ProfileId Id
		{
			get
			{
				IProfile profile = this.TopProfile;
				// One layer, or layers all sharing the top's principal, can report the top's Id; a
				// mix has no single principal, so an id with Principal.Unknown and the top's
				// product is made.
				if (this.m_stack.Count == 1 || this.HasOnly(profile.Id.Principal))
				{
					return profile.Id;
				}
				else
				{
					return new ProfileId(Principal.Unknown, profile.Id.ProductId);
				}
			}
		}

		public override IDisposable Buffering
		{
			get
			{
				return this.TopProfile.Buffering;
			}
		}

		public override IProfile AllUsers
		{
			get
			{
				return this.CreateSibling(Principal.AllUsers);
			}
		}

		public override IProfile DefaultUser
		{
			get
			{
				return this.CreateSibling(Principal.DefaultUser);
			}
		}

		public override IProfile CurrentUser
		{
			get
			{
				return this.CreateSibling(Principal.CurrentUser);
			}
		}

		public override IProfile LocalDefaultUser
		{
			get
			{
				return this.CreateSibling(Principal.LocalDefaultUser);
			}
		}

		public override IProfile LocalCurrentUser
		{
			get
			{
				return this.CreateSibling(Principal.LocalCurrentUser);
			}
		}

		public override IProfile LocalMachine
		{
			get
			{
				return this.CreateSibling(Principal.LocalMachine);
			}
		}

		public override void SetValue(string section, string entry, object value)
		{
			// Values set here shadow lower layers but never change them.
			this.TopProfile.SetValue(section, entry, value);
		}

		public override object GetValue(string section, string entry)
		{
			foreach (IProfile profile in this.m_stack)
			{
				// In a stack of CurrentUser over LocalMachine, a user value hides the machine one.
				object value = profile.GetValue(section, entry);
				if (value != null)
				{
					return value;
				}
			}
			return null;
		}

		public override void SetObject(string section, string entry, object value)
		{
			this.TopProfile.SetObject(section, entry, value);
		}

		public override object GetObject(string section, string entry, object defaultObject)
		{
			foreach (IProfile profile in this.m_stack)
			{
				object value = profile.GetObject(section, entry);
				if (value != null)
				{
					return value;
				}
			}
			return defaultObject;
		}

		public override void SetData(DataTable table)
		{
			this.TopProfile.SetData(table);
		}

		public override void SetData(string section, DataTable table)
		{
			this.TopProfile.SetData(section, table);
		}

		public override DataSet Data
		{
			get
			{
				throw new NotSupportedException();
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		public override void RemoveEntry(string section, string entry)
		{
			// Every layer is attempted even when one denies access; the last SecurityException is
			// rethrown afterwards, while any other exception ends the loop at once.
			SecurityException ex = null;
			foreach (IProfile profile in this.m_stack)
			{
				try
				{
					profile.RemoveEntry(section, entry);
				}
				catch (SecurityException e)
				{
					ex = e;
				}
			}
			if (ex != null)
			{
				throw ex;
			}
		}

		public override string[] GetEntries(string section)
		{
			StringSet set = new StringSet();
			foreach (IProfile profile in this.m_stack)
			{
				// Names from all layers are merged in a StringSet before being returned.
				set.AddRange(profile.GetEntries(section));
			}
			return set.ToArray();
		}

		public override void RemoveSection(string section)
		{
			SecurityException ex = null;
			foreach (IProfile profile in this.m_stack)
			{
				try
				{
					profile.RemoveSection(section);
				}
				catch (SecurityException e)
				{
					ex = e;
				}
			}
			if (ex != null)
			{
				throw ex;
			}
		}

		public override string[] GetSections()
		{
			StringSet set = new StringSet();
			foreach (IProfile profile in this.m_stack)
			{
				set.AddRange(profile.GetSections());
			}
			return set.ToArray();
		}

		public override string[] GetSections(string rootSection)
		{
			StringSet set = new StringSet();
			foreach (IProfile profile in this.m_stack)
			{
				set.AddRange(profile.GetSections(rootSection));
			}
			return set.ToArray();
		}

		public override void Clear()
		{
			SecurityException ex = null;
			foreach (IProfile profile in this.m_stack)
			{
				try
				{
					profile.Clear();
				}
				catch (SecurityException e)
				{
					ex = e;
				}
			}
			if (ex != null)
			{
				throw ex;
			}
		}

		/// <summary>Not supported.</summary>
		internal override IProfile Create(ProfileId id)
		{
			throw new NotSupportedException();
		}

		protected override IProfile CreateSibling(Principal principal)
		{
			// When every layer already has the requested principal, the stack itself, or its lone
			// layer, is the view.
			if (this.HasOnly(principal))
			{
				if (this.m_stack.Count == 1)
				{
					return this.TopProfile;
				}
				return this;
			}
			IProfile[] profiles = this.GetProfiles(principal);
			if (profiles.Length == 0)
			{
				// No layer matches, so the top layer builds a profile of its own kind for the
				// sibling id; a ProfileStack on top throws NotSupportedException here.
				return (this.TopProfile as BaseProfile).Create(this.TopProfile.Id.CreateSibling(principal));
			}
			if (profiles.Length == 1)
			{
				// Asking a CurrentUser-over-LocalMachine registry stack for LocalMachine returns
				// that single layer.
				return profiles[0];
			}
			return new ProfileStack(this.GetProfiles(principal));
		}

		public IProfile TopProfile
		{
			get
			{
				return this.m_stack[0] as IProfile;
			}
		}

		public IProfile this[Type profileType]
		{
			get
			{
				foreach (IProfile profile in this.m_stack)
				{
					Type type = profile.GetType();
					// The first layer from the top whose type is or derives from profileType wins.
					if (type == profileType || type.IsSubclassOf(profileType))
					{
						return profile;
					}
				}
				return null;
			}
		}

		public IProfile this[ProfileId id]
		{
			get
			{
				foreach (IProfile profile in this.m_stack)
				{
					if (id == profile.Id)
					{
						return profile;
					}
				}
				return null;
			}
		}

		/// <summary>Adds the specified profile on top of the stack.</summary>
		/// <returns>The added profile.</returns>
		public IProfile Push(IProfile profile)
		{
			// An existing layer whose Id compares equal with == is returned instead of being
			// pushed twice.
			IProfile current = this[profile.Id];
			if (current != null)
			{
				return current;
			}
			return this.InternalPush(profile);
		}

		public IProfile Push(Principal principal)
		{
			// The new layer shares the top's product and relative path but takes the given
			// principal.
			ProfileId id = this.TopProfile.Id.CreateSibling(principal);
			IProfile current = this[id];
			if (current != null)
			{
				return current;
			}
			return this.InternalPush(((this.TopProfile as BaseProfile).Create(id)));
		}

		public IProfile Pop()
		{
			if (this.m_stack.Count == 0)
			{
				return null;
			}
			IProfile top = this.m_stack[0] as IProfile;
			this.m_stack.RemoveAt(0);
			return top;
		}

		public void Remove(IProfile profile)
		{
			this.m_stack.Remove(profile);
		}

		private ProfileStack(IProfile[] profiles)
		{
			// CreateSibling calls this only with two or more matching layers, so TopProfile stays
			// valid.
			this.m_stack = new ArrayList(profiles);
		}

		private bool HasOnly(Principal principal)
		{
			foreach (IProfile profile in this.m_stack)
			{
				if (profile.Id.Principal != principal)
				{
					return false;
				}
			}
			return true;
		}

		private IProfile[] GetProfiles(Principal principal)
		{
			ArrayList list = new ArrayList();
			foreach (IProfile profile in this.m_stack)
			{
				if (profile.Id.Principal == principal)
				{
					list.Add(profile);
				}
			}
			return (IProfile[])list.ToArray(typeof(IProfile));
		}

		private IProfile InternalPush(IProfile profile)
		{
			this.m_stack.Insert(0, profile);
			return profile;
		}
	}
}
