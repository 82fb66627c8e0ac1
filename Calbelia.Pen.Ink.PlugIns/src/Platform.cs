/*
 * Adapts the core plug-in platform: Initialize installs a new instance as the core
 * Platform.Instance, and Scan hands that object to the core scan as its validation handler. The
 * handler lets every manifest and action proceed, first passing the IoTags type to each action's
 * InstantiateAnyElement.
 */
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;
using Calbelia.Pen.Ink.PlugIns.Metadata;
using Action = Calbelia.PlugIns.Core.Runtime.Metadata.Action;
using System.Xml.Schema;

namespace Calbelia.Pen.Ink.PlugIns
{
	public class Platform : Calbelia.PlugIns.Core.Runtime.Platform, IManifestValidationHandler
	{
		public static IApplicationPlatform Initialize()
		{
			Platform platform = new Platform();
			Calbelia.PlugIns.Core.Runtime.Platform.Instance = platform;
			return platform;
		}

		public Platform()
		{
			// Sets the configuration root before any Scan can run.
			base.ConfigurationRoot = Settings.ProductRootKey; 
		}
		
		public override XmlSchema GetManifestSchema() 
		{
			return Configuration.ManifestSchema; 
		}

		public override void Scan()
		{
			base.Scan( this );
		}

		public bool OnManifestValidating( Manifest manifest )
		{
			return true;
		}

		public void OnManifestValidated( Manifest manifest, bool valid )
		{
		}
		public bool OnActionValidating(Action action)
		{
			action.InstantiateAnyElement( typeof(IoTags) );
			return true;
		}

		public void OnActionValidated(Action action, bool valid)
		{
		}
	}
}
