using System;
using System.Collections;
using System.Xml.Serialization;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.ApplicationInterfacers;


namespace Calbelia.Pen.Lexicons
{

	/// <summary>
	/// The LexiconsApplication allows to configure an application about lexicons.
	/// </summary>
	[XmlRoot("Application", Namespace="")]
	public class LexiconsApplication : ICloneable
	{

		/// <summary>
		/// Creates a new LexiconsApplication VO object.
		/// </summary>
		public LexiconsApplication() : this(default(ApplicationName), true)
		{
		}

		/// <summary>
		/// Creates a new LexiconsApplication VO object.
		/// </summary>
		/// <param name="name">Application name.</param>
		/// <param name="useLexicons">True if the application uses lexicons, false otherwise.</param>
		public LexiconsApplication(ApplicationName name, bool useLexicons)
		{
			// The parameterless constructor delegates here with ApplicationName.Unknown and true.
			// XmlSerializer needs that constructor to rebuild entries from the file.
			Name = name;
			UseLexicons = useLexicons;
		}

		/// <summary>
		/// Gets or sets the application name.
		/// </summary>
		/// <value>The application name.</value>
		[XmlAttribute(AttributeName="Name", Namespace="")]
		public ApplicationName Name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance use lexicons.
		/// </summary>
		/// <value><c>true</c> if this instance's application uses lexicons; otherwise, <c>false</c>.</value>
		[XmlAttribute(AttributeName="UseLexicons", Namespace="")]
		public bool UseLexicons
		{
			get
			{
				return m_useLexicons;
			}

			set
			{
				m_useLexicons = value;
			}
		}
		
		/// <summary>
		/// Returns a string representation for the current object.
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override string ToString()
		{
			string result = string.Empty;
			result = string.Format("({0}", Name);
			return result;
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			Require.IsNotNull(obj, "obj");

			if (!(obj is LexiconsApplication))
				return false;

			return Equals(obj as LexiconsApplication);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>
		/// <c>true</c> if the current object is equal to the <paramref name="obj"/> parameter; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(LexiconsApplication obj)
		{
			Require.IsNotNull(obj, "obj");
			// Two entries with the same Name are equal whatever their UseLexicons values. The
			// collection therefore holds at most one entry per application.
			return ReferenceEquals(obj, null) ? false : Name.Equals(obj.Name);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// ToString depends only on Name, so entries that are equal by Name give the same hash
			// code.
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Creates and instance of a clone from the current object.
		/// </summary>
		public LexiconsApplication Clone()
		{
			return (LexiconsApplication)((ICloneable)this).Clone();
		}

		object ICloneable.Clone()
		{
			// The copy carries Name and UseLexicons. Changing it leaves the source entry
			// unchanged.
			return new LexiconsApplication(Name, UseLexicons);
		}

		static private Log Log = new Log();
		
		private ApplicationName m_name;
		private bool m_useLexicons;
	}

	/// <summary>
	/// The LexiconsConfig object contains configuration about lexicons.
	/// </summary>
	[XmlRoot("LexiconsConfig")]
	public partial class LexiconsConfig
	{

		/// <summary>
		/// Creates a new LexiconsConfig object.
		/// </summary>
		/// <param name="applications">An lexicon applications array.</param>
		public LexiconsConfig(LexiconsApplication[] applications)
		{
			Require.IsNotNull(applications, "applications");
			// The array is copied into a new list, so later changes to the caller's array do not
			// reach this object.
			m_applications = new ArrayList(applications);
		}


		/// <summary>
		/// Gets an empty instance of LexiconsConfig.
		/// </summary>
		public static LexiconsConfig Empty
		{
			get
			{
				// Each call builds a new instance, so callers never share one empty object.
				return new LexiconsConfig();
			}
		}

		/// <summary>
		/// Gets or sets an array of lexicon applications.
		/// </summary>
		[XmlArrayItem(ElementName="Application", Type=typeof(LexiconsApplication), IsNullable=true)]
		public LexiconsApplication[] LexiconsApplications
		{
			get
			{
				// Returns a new array on each call. Editing that array does not change the
				// collection, but the entries in it are the same objects.
				return (LexiconsApplication[])m_applications.ToArray(typeof(LexiconsApplication));
			}

			set
			{
				// XmlSerializer fills the collection through this setter. A null array is
				// rejected.
				Require.IsNotNull(value, "value");
				m_applications = new ArrayList(value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance contains the application.
		/// </summary>
		/// <param name="application">A application.</param>
		/// <returns>
		/// 	<c>true</c> if the current application is in the collection; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(LexiconsApplication application)
		{
			Require.IsNotNull(application, "application");
			return m_applications.Contains(application);
		}

		/// <summary>
		/// Gets the number of lexicons applications present in this object.
		/// </summary>
		/// <value>The number of applications.</value>
		public int Count
		{
			get
			{
				return m_applications.Count;
			}
		}

		/// <summary>
		/// Gets the specified LexiconsApplication.
		/// </summary>
		/// <param name="index">The given index.</param>
		/// <value>The given application.</value>
		public LexiconsApplication this[int index]
		{
			get
			{
				// Indexes outside 0 to Count - 1 throw ArgumentOutOfRangeException; with Count 3,
				// index 3 fails.
				Require.IsTrue(index >= 0, string.Format("index: '{0}'", index), typeof(ArgumentOutOfRangeException));
				Require.IsTrue(index < Count, string.Format("index: '{0}', count '{1}'", index, Count), typeof(ArgumentOutOfRangeException));
				return (LexiconsApplication)m_applications[index];
			}
		}

		/// <summary>
		/// Gets the specified LexiconsApplication.
		/// </summary>
		/// <param name="name">The given LexiconsApplication name.</param>
		/// <value>The given applicartion.</value>
		public LexiconsApplication this[ApplicationName name]
		{
			get
			{
				// Iterates a copy of the list and gives null when no entry has that name.
				foreach (LexiconsApplication application in LexiconsApplications)
				{
					if (application.Name == name)
						return application;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the specified LexiconsApplication.
		/// </summary>
		/// <param name="name">The given LexiconsApplication name.</param>
		/// <value>The given applicartion.</value>
		public LexiconsApplication this[string name]
		{
			get
			{
				foreach (LexiconsApplication application in LexiconsApplications)
				{
					// Matches the text of Name exactly, case included, and gives null when nothing
					// matches.
					if (application.Name.ToString().Equals(name))
						return application;
				}

				return null;
			}
		}

		/// <summary>
		/// Adds an application to this object.
		/// </summary>
		/// <param name="application">An application.</param>
		/// <exception cref="Calbelia.Pen.Lexicons.DuplicatedApplicationException">Exception thrown if the application already exists in the collection.</exception>
		public void Add(LexiconsApplication application)
		{
			Require.IsNotNull(application, "application");
			// Equality is by Name, so a second entry for the same application throws
			// DuplicatedApplicationException even if its UseLexicons differs.
			Require.IsFalse(Contains(application), string.Format("A application: '{0}' already in collection", application.Name), typeof(DuplicatedApplicationException));

			m_applications.Add(application);
		}

		/// <summary>
		/// Removes a application from this object.
		/// </summary>
		/// <param name="application">A application.</param>
		/// <exception cref="Calbelia.Pen.Lexicons.NoApplicationException">Exception thrown if the application is not in the collection.</exception>
		public void Remove(LexiconsApplication application)
		{
			Require.IsNotNull(application, "application");
			// Throws NoApplicationException when no entry with this Name exists.
			Require.IsTrue(Contains(application), string.Format("No application: '{0}' in collection", application.Name), typeof(NoApplicationException));

			m_applications.Remove(application);
		}

		/// <summary>
		/// Replaces of adds an application into the collection.
		/// </summary>
		/// <param name="application">A application</param>
		public void Replace(LexiconsApplication application)
		{
			Require.IsNotNull(application, "application");

			// Removing first lets the new UseLexicons value take the place of the old one. The
			// entry moves to the end of the list.
			if (Contains(application))
				Remove(application);

			Add(application);
		}

		private ArrayList m_applications;
	}
}
