/*
 * Holds the XML names used to serialize plug-in manifests, one nested class per element, along
 * with a few runtime names. It also holds the default each attribute takes when the XML leaves it
 * out. The metadata classes compare attribute values against these defaults to tell whether an
 * attribute was given, so the defaults also act as "not set" markers. Because they are const, the
 * values are copied into every assembly that uses them, and those assemblies must be rebuilt after
 * a change.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;

    public sealed class Constants
    {
        public sealed class Manifest
        {
            /// <summary>
            /// Every XmlRoot, XmlElement and XmlAttribute in the metadata classes uses this
            /// namespace. Changing it stops existing manifest files from being read.
            /// </summary>
            public const String NameSpace = "www.calbelia.com/plug-in-manifest";
        }

        public sealed class PlugIn
        {
            public const String Element = "PlugIn";
            public const String IdAttribute = "Id";
            public const String IdAttributeDefault = Constants.Default;
            public const String DescriptionAttribute = "Description";
            public const String DescriptionAttributeDefault = Constants.Default;
            public const String VersionAttribute = "Version";
            public const String VersionAttributeDefault = Constants.Default;
            public const String ManufacturerAttribute = "Manufacturer";
            public const String ManufacturerAttributeDefault = Constants.Default;
            public const String ClassAttribute = "Class";
            public const String ClassAttributeDefault = Constants.Default;
            public const String GenericAttribute = "Generic";
            /// <summary>
            /// A Boolean default cannot use the string sentinel, so it is plain false.
            /// </summary>
            public const Boolean GenericAttributeDefault = false;
            public const String RunMethodName = "Run";
            public const String ToolBarExtensionPoint = "ToolBar";
            public const String MenusExtensionPoint = "Menus";
            public const String TabControlExtensionPoint = "TabControl";
            /// <summary>
            /// An extension on this point is a candidate even when no known application id matches.
            /// Its object contributions may also leave ObjectClass unset.
            /// </summary>
            public const String AutomationExtensionPoint = "Automation";
            public const String PlugInAssemblyName = "Calbelia.PlugIns";
            /// <summary>
            /// Must match the full name of the PlugInProxy type, because the proxy maker creates
            /// the proxy by this name in the plug-in's application domain.
            /// </summary>
            public const String PlugInProxyClassName = "Calbelia.PlugIns.Core.Runtime.PlugInProxy";
        }

        public sealed class Runtime
        {
            public const String Element = "Runtime";
        }

        public sealed class Requires
        {
            public const String Element = "Requires";
        }

        public sealed class Library
        {
            public const String Element = "Library";
            public const String NameAttribute = "Name";
            public const String NameAttributeDefault = Constants.Default;
        }

        public sealed class Import
        {
            public const String Element = "Import";
            public const String PlugInAttribute = "PlugIn";
            public const String PlugInAttributeDefault = Constants.Default;
        }

        public sealed class Application
        {
            public const String Element = "Application";
            public const String IdAttribute = "Id";
            public const String IdAttributeDefault = Constants.Default;
            public const String NoApplication = "NoApplication";
            public const String RegistryPathAttribute = "RegistryPath";
            public const String RegistryPathAttributeDefault = Constants.Default;
            public const String FilePathAttribute = "FilePath";
            public const String FilePathAttributeDefault = Constants.Default;
            public const String ProcessPathAttribute = "ProcessPath";
            public const String ProcessPathAttributeDefault = Constants.Default;
            public const String DescriptionAttribute = "Description";
            public const String DescriptionAttributeDefault = Constants.Default;
        }

        public sealed class Extension
        {
            public const String Element = "Extension";
            public const String PointAttribute = "Point";
            public const String PointAttributeDefault = Constants.Default;
            public const String ApplicationIdAttribute = "ApplicationId";
            public const String ApplicationIdAttributeDefault = Constants.Default;
        }

        public sealed class ObjectContribution 
        {
            public const String Element = "ObjectContribution";
            public const String ObjectClassAttribute = "ObjectClass";
            public const String ObjectClassAttributeDefault = Constants.Default;
            public const String AdaptableAttribute = "Adaptable";
            public const Boolean AdaptableAttributeDefault = false;
        }

        public sealed class Action
        {
            public const String Element = "Action";
            public const String ActionIdAttribute = "Id";
            public const String ActionIdAttributeDefault = Constants.Default;
            public const String EnabledForAttribute = "EnabledFor";
            /// <summary>
            /// Unlike most string defaults, this is not the sentinel; it equals AnyMultiplicity.
            /// </summary>
            public const String EnabledForAttributeDefault = "*";
            public const String OneMultiplicity = "1";
            public const String NMultiplicity = "n";
            public const String AnyMultiplicity = "*";
            public const String AtLeastOneMultiplicity = "+";
            public const String PathAttribute = "Path";
            public const String PathAttributeDefault = Constants.Default;
            public const String DisabledLabelAttribute = "DisabledLabel";
            public const String DisabledLabelAttributeDefault = Constants.Default;
            public const String LabelAttribute = "Label";
            public const String LabelAttributeDefault = Constants.Default;
            public const String DescriptionAttribute = "Description";
            public const String DescriptionAttributeDefault = Constants.Default;
            public const String ActivityAttribute = "Activity";
            public const String ActivityAttributeDefault = Constants.Default;
            public const String ImageAttribute = "Icon";
            public const String ImageAttributeDefault = Constants.Default;
            public const String CategoryAttribute = "Category";
            public const String CategoryAttributeDefault = Constants.Default;
            public const String IndexAttribute = "Index";
            /// <summary>
            /// Numeric, so an Index left out of the XML reads as 0.
            /// </summary>
            public const Int32 IndexAttributeDefault = 0;
            public const String ShellExecuteAttribute = "ShellExecute";
            public const String ShellExecuteAttributeDefault = Constants.Default;
        }

        /// <summary>
        /// Shared by every string default that refers to it. An attribute whose XML value is
        /// literally "Unknown" therefore cannot be told apart from one that was left out, and the
        /// default checks treat it as missing.
        /// </summary>
        private const String Default = "Unknown";
    }
}
