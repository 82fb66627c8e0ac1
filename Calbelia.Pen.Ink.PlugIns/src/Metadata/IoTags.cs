/*
 * Maps the IoTags element of a plug-in manifest action, through XmlSerializer, onto a three-level
 * tree: IoTags holds IoTag entries, and each IoTag holds IoTagField entries. Fill, called with the
 * owning Action, walks down the tree setting each node's parent link; Unfill walks down clearing
 * them. Manifest and the localized strings resolve upward through those links, so they work only
 * between Fill and Unfill.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.Pen.Ink.PlugIns.Metadata
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="www.calbelia.com/plug-in-manifest")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="www.calbelia.com/plug-in-manifest", IsNullable=false)]
	public class IoTags : IActionChild
	{
		[System.Xml.Serialization.XmlElementAttribute("IoTag")]
		public IoTag[] IoTag;
		
		/// <summary>
		/// DefaultValue only lets XmlSerializer omit ";" when writing; it does not assign the
		/// field, so a manifest without the attribute leaves it null.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(";")]
		[System.Xml.Serialization.XmlAttributeAttribute]
		public string FieldSeparator;
		#region Methods, Properties, Fields
		
		#region Fields
		private Action m_parent;
		#endregion

		#region Properties

		public Manifest Manifest
		{
            get
            {
				// Throws NullReferenceException before Fill or after Unfill, since the parent
				// Action is then null; the Manifest properties of IoTag and IoTagField end up
				// here.
				return Action.Manifest;
			}
		}


		public Action Action
		{
			get
			{
				return m_parent;
			}
		}

		#endregion

		#region Methods

		public void Fill(Action parent)
		{
			m_parent = parent;

			// IoTag is null when the manifest has no IoTag elements, so the loop is skipped.
			if( this.IoTag != null )
	 			foreach( IoTag tag in this.IoTag )
					tag.Fill( this );

		}

		public void Unfill()
		{
			m_parent = null;

			if( this.IoTag != null )
	 			foreach( IoTag tag in this.IoTag )
					tag.Unfill();
		}
		#endregion

		#endregion
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="www.calbelia.com/plug-in-manifest")]
	public class IoTag
	{
		[System.Xml.Serialization.XmlElementAttribute("Field")]
		public IoTagField[] Field;
		
		[System.Xml.Serialization.XmlAttributeAttribute]
		public string Tag;

		#region Methods, Properties, Fields

		#region Fields
		private IoTags m_parent;
		#endregion

		#region Properties

		public Manifest Manifest
		{
            get
            {
				return IoTags.Manifest;
			}
		}


		public IoTags IoTags
		{
			get
			{
				return m_parent;
			}
		}


		public string LocalizedTag
		{
			get
			{
				// Tag is used as the key into the plug-in's own resource table.
				return Manifest.PlugInInfo.Resources.GetString( Tag );
			}
		}

		#endregion

		#region Methods

		public void Fill(IoTags parent)
		{
			m_parent = parent;

			if( Field != null )
	 			foreach( IoTagField field in Field )
					field.Fill( this );
		}

		public void Unfill()
		{
			m_parent = null;

			if( Field != null )
	 			foreach( IoTagField field in Field )
					field.Unfill();
		}
		#endregion

		#endregion
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="www.calbelia.com/plug-in-manifest")]
	public class IoTagField
	{
		[System.Xml.Serialization.XmlAttributeAttribute]
		public string Id;

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string Type;

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string Description;
		#region Methods, Properties, Fields

		#region Fields
		private IoTag m_parent;
		#endregion

		#region Properties

		public Manifest Manifest
		{
            get
            {
				return IoTag.Manifest;
			}
		}


		public IoTag IoTag
		{
			get
			{
				return m_parent;
			}
		}


		public string LocalizedDescription
		{
			get
			{
				// An empty or missing Description falls back to the key "%" + Id, so Id "width"
				// looks up "%width".
				if( Description == null || Description.Length == 0 )
					return Manifest.PlugInInfo.Resources.GetString( "%" + Id );

				return Manifest.PlugInInfo.Resources.GetString( Description );
			}
		}

		#endregion

		#region Methods

		public void Fill(IoTag parent)
		{
			m_parent = parent;
		}

		public void Unfill()
		{
			m_parent = null;
		}
		#endregion

		#endregion
	}
}
