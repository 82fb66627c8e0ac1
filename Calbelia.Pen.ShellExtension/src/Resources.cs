/*
 * Resource access for the extension: the static constructor adds this assembly to the shared
 * resource stack, and every Manager read first applies the configured UI culture.
 */
using System.Reflection;
using Calbelia.Pen;
using Calbelia.Resources;

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>
	/// Provides strongly-typed access to embedded resource strings.
	/// </summary>
	class Resources : Calbelia.Pen.Resources
	{
		static Resources()
		{
			Manager.Add(Assembly.GetExecutingAssembly());
		}

		#region Properties 

		public new static ResourceStacks Manager
		{
			get
			{	
				// Setting the culture on each access makes GetString return text for the current
				// configuration.
				Configuration.SetCurrentUICulture();
				return Calbelia.Pen.Resources.Manager;
			}
		}

		public new static IResourceTable All
		{
			get { return Calbelia.Pen.Resources.All;}
		}

		public new static IResourceTable Utils
		{
			get { return Calbelia.Pen.Resources.Utils; }
		}

		public new static IResourceTable Base
		{
			get { return Calbelia.Pen.Resources.Base; }
		}
		#endregion 
	}

}
