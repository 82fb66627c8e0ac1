using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Resources;

namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
	/// <summary>
	/// Represents a plug-in metadata action.
	/// </summary>
	[Serializable]
	[XmlRootAttribute(Namespace=Constants.Manifest.NameSpace, ElementName="Action")]
	public class Action
	{
		private string m_id;
		private string m_enabledFor;
		private string m_path;
		private string m_disabledLabelId;
		private string m_labelId;
		private string m_descriptionId;
		private string m_imageId;
		private string m_category;
		private int m_index;
		private string m_shellExecute;
		/// <summary>
		/// Raw child XML is not serialized; InstantiateAnyElement turns it into AnyChild and then
		/// drops it.
		/// </summary>
		[NonSerialized] private XmlElement m_anyElement;
		private ObjectContribution m_parent;
		private IActionChild m_anyChild;

		/// <summary>
		/// Constructs a new action.
		/// </summary>
		public Action()
		{
			// "Unknown" marks unset attributes; HookAction treats the id "Unknown" as a no-op
			// command.
			m_id = "Unknown";
			// "*" means any selection, so the action is enabled with or without selected items.
			m_enabledFor = "*";
			m_path = "Unknown";
			m_disabledLabelId = "Unknown";
			m_labelId = "Unknown";
			m_descriptionId = "Unknown";
			m_imageId = null;
			m_index = 0;
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		[XmlAttribute(AttributeName="Id",Namespace=Constants.Manifest.NameSpace)]
		public string Id
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether it is enabled for selection with only one as "1", at least two as "n", any as "*", one or more as "+".
		/// </summary>
		[XmlAttribute(AttributeName="EnabledFor", Namespace=Constants.Manifest.NameSpace)]
		public string EnabledFor
		{
			get
			{
				return m_enabledFor;
			}
			set
			{
				m_enabledFor = value;
			}
		}

		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		[XmlAttribute(AttributeName="Path", Namespace=Constants.Manifest.NameSpace)]
		public string Path
		{
			get
			{
				return m_path;
			}
			set
			{
				m_path = value;
			}
		}

		/// <summary>
		/// Gets or sets the label to use when the action is disabled.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the identifier of the label to use when the action is disabled.
		/// </value>
		[XmlAttribute(AttributeName="DisabledLabel", Namespace=Constants.Manifest.NameSpace)]
		public string DisabledLabelId
		{
			get
			{
				return m_disabledLabelId;
			}
			set
			{
				m_disabledLabelId = value;
			}
		}

		/// <summary>
		/// Gets or sets the label to use.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the identifier of the label to use.
		/// </value>
		[XmlAttribute(AttributeName="Label", Namespace=Constants.Manifest.NameSpace)]
		public string LabelId
		{
			get
			{
				return m_labelId;
			}
			set
			{
				m_labelId = value;
			}
		}

		/// <summary>
		/// Gets or sets the description to use.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the identifier of the description to use.
		/// </value>
		[XmlAttribute(AttributeName="Description", Namespace=Constants.Manifest.NameSpace)]
		public string DescriptionId
		{
			get
			{
				return m_descriptionId;
			}
			set
			{
				m_descriptionId = value;
			}
		}

		/// <summary>
		/// Gets or sets the icon to use.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the identifier of the icon to use.
		/// </value>
		[XmlAttribute(AttributeName="Icon", Namespace=Constants.Manifest.NameSpace)]
		public string ImageId
		{
			get
			{
				return m_imageId;
			}
			set
			{
				m_imageId = value;
			}
		}

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the category.
		/// </value>
		[XmlAttribute(AttributeName="Category", Namespace=Constants.Manifest.NameSpace)]
		public string Category
		{
			get
			{
				return m_category;
			}
			set
			{
				m_category = value;
			}
		}


		/// <summary>
		/// Gets or sets the index.
		/// </summary>
		/// <value>
		/// A <see cref="System.Int32"/> representing the index to use.
		/// </value>
		[XmlAttribute(AttributeName="Index", Namespace=Constants.Manifest.NameSpace)]
		public int Index
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index = value;
			}
		}

		/// <summary>
		/// Gets or sets the ShellExecute parameter.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> representing the ShellExecute parameter.
		/// </value>
		[XmlAttribute(AttributeName="ShellExecute", Namespace=Constants.Manifest.NameSpace)]
		public string ShellExecute
		{
			get
			{
				return m_shellExecute;
			}
			set
			{
				m_shellExecute = value;
			}
		}

		/// <summary>
		/// Gets or sets any element.
		/// </summary>
		/// <value>
		/// A <see cref="System.Xml.XmlElement"/> representing the action child element (e.g. updaters, filters, reporters).
		/// </value>
		[XmlAnyElement]
		public XmlElement AnyElement
		{
			get
			{
				return m_anyElement;
			}
			set
			{
				m_anyElement = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="ObjectContribution"/> instance which contains this instance.
		/// </summary>
		/// <value>
		/// A <see cref="ObjectContribution"/> instance which contains this instance or <see langword="null"/> if there is no parent yet.
		/// </value>
		[XmlIgnore]
		public ObjectContribution ObjectContribution
		{
			get
			{
				return m_parent;
			}
		}

		/// <summary>
		/// Gets the <see cref="Extension"/> instance which contains this instance.
		/// </summary>
		/// <value>
		/// The <see cref="Extension"/> instance which contains this instance.
		/// </value>
		[XmlIgnore]
		public Extension Extension
		{
			get
			{
				// Throws NullReferenceException before Fill has set the parent; Manifest depends
				// on this chain too.
				return this.ObjectContribution.Extension;
			}
		}

		/// <summary>
		/// Gets the <see cref="Manifest"/> instance which contains this instance.
		/// </summary>
		/// <value>
		/// The <see cref="Manifest"/> instance which contains this instance.
		/// </value>
		[XmlIgnore]
		public Manifest Manifest
		{
			get
			{
				return this.Extension.Manifest;
			}
		}

		/// <summary>
		/// Gets the localized disabled label.
		/// </summary>
		/// <value>
		/// The localized disabled label.
		/// </value>
		[XmlIgnore]
		public string DisabledLabel
		{
			get
			{
				return GetString(m_disabledLabelId);
			}
		}

		/// <summary>
		/// Gets the localized label.
		/// </summary>
		/// <value>
		/// The localized label.
		/// </value>
		[XmlIgnore]
		public string Label
		{
			get
			{
				return GetString(m_labelId);
			}
		}

		/// <summary>
		/// Gets the localized description.
		/// </summary>
		/// <value>
		/// The localized description.
		/// </value>
		[XmlIgnore]
		public string Description
		{
			get
			{
				return GetString(m_descriptionId);
			}
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <value>
		/// The image.
		/// </value>
		[XmlIgnore]
		public Image Image
		{
			get
			{
				object cimage = GetObject(m_imageId);
				if( cimage == null ) 
					return null;
				// Icons are converted to bitmaps; other resource types that are not Image yield
				// null.
				if( cimage is Icon )
				{
					return ((Icon)cimage).ToBitmap();
				}else
				{
					return cimage as Image;
				}
			}
		}

		/// <summary>
		/// Gets or sets the action child.
		/// </summary>
		/// <value>
		/// The action child.
		/// </value>
		[XmlIgnore]
		public IActionChild AnyChild
		{
			get
			{
				return m_anyChild;
			}
			set
			{
				m_anyChild = value;
			}
		}

		/// <summary>
		/// Instantiates the any element.
		/// </summary>
		public void InstantiateAnyElement(Type type)
		{
			if( m_anyElement != null )
			{
				XmlSerializer serializer = new XmlSerializer(type);
				// Deserializes the child element itself with the given type, which must implement
				// IActionChild or the cast throws.
				m_anyChild = (IActionChild) serializer.Deserialize(new XmlTextReader(m_anyElement.OuterXml,XmlNodeType.Element,null));
				m_anyChild.Fill(this);
				// Cleared so a second call does not deserialize again and replace the child.
				m_anyElement = null;
			}
		}

		/// <summary>
		/// Fill the current instance.
		/// </summary>
		/// <param name="parent">The parent.</param>
		internal void Fill(ObjectContribution parent)
		{
			// Sets the parent before the child's Fill, so the child can already reach Manifest
			// through this action.
			m_parent = parent;
			if( m_anyChild != null )
			{
				m_anyChild.Fill(this);
			}
		}

		/// <summary>
		/// Unfill the current instance.
		/// </summary>
		internal void Unfill()
		{
			m_parent = null;
			if( m_anyChild != null )
			{
				m_anyChild.Unfill();
			}
		}
		
		/// <summary>
		/// Validates the appearence of the contribution.
		/// </summary>
		/// <param name="validationHandler">A ManifestValidationHandler instance.</param>
		/// <returns><see cref="System.Boolean"/>.TRUE if contribution is valid-FALSE otherwise.</returns>
		internal bool Validate(IManifestValidationHandler validationHandler)
		{
			bool valid = true;
              
			try
			{
				// The handler can veto validation early; OnActionValidated still runs through the
				// finally block.
				valid = validationHandler.OnActionValidating(this);
				if(!valid)
				{
					return valid;
				}
				PlugInInfo pi = this.Manifest.PlugInInfo;

				// icon
				if(m_imageId != null && m_imageId.Length > 0 && pi != null)
				{
					// Plain concatenation, so Directory must end with a separator; e.g. "C:\p\"
					// with "i.ico" gives "C:\p\i.ico".
					string fileName = pi.Directory + m_imageId;
					if(File.Exists(fileName))
					{
						pi.Resources.Register(m_imageId);
					}
					else
					{
						valid = false;
						Platform.Instance.LogMessage(true, string.Format("Plug-ins : action image '{0}' not found", fileName));
					}
				}

				// Only one plug-in may provide a given action for an application. This relies on
				// earlier actions already having been hooked into the repository.
				if(this.Manifest.Requires != null && this.Manifest.Requires.Application != null && m_parent.Extension.Point == Constants.PlugIn.AutomationExtensionPoint)
				{
					AutomationPointCollection aps = Platform.Instance.PlugInRepository.AutomationPointsForApplicationAndAction(this.Manifest.Requires.Application.Id, this.Id);
					if(aps.Count > 0)
					{
						valid = false;
						Platform.Instance.LogMessage(true, string.Format("Plug-ins : plug-in '{0}', already provides action '{1}' using application '{2}'",
							aps[0].PlugInId,
							this.Id,
							this.Manifest.Requires.Application.Id));
					}
				}

				return valid;
			}
			finally
			{
				// Reports the final result even when a check above throws.
				validationHandler.OnActionValidated(this, valid);
			}
		}

		/// <summary>
		/// Hooks the current instance.
		/// </summary>
		internal void Hook()
		{
			try
			{
				HookAction();
			}
			catch (BadUsageException bue)
			{
				Platform.Instance.LogMessage(true, bue.Message);
			}
			catch (NoParentException npe)
			{
				Platform.Instance.LogMessage(true, npe.Message);
			}

			// Logged even when hooking failed and the error was logged above.
			Platform.Instance.LogMessage(false, string.Format("Plug-ins : '{0}' action hooked '{1}' path '{2}'",
				this.Manifest.Id, this.Id, this.Path));
		}

		/// <summary>
		/// Plugs the current instance.
		/// </summary>
		internal void Plug()
		{
		}

		/// <summary>
		/// Hooks the current instance commands .
		/// </summary>
		private void HookAction()
		{
			// Automation points go to the repository; all other extension points become menu
			// commands.
			if (this.Extension.Point == Constants.PlugIn.AutomationExtensionPoint)
			{
				Platform.Instance.PlugInRepository.Add(new AutomationPoint(this, true));
			}
			else
			{
				if (Id == "Unknown")	// Not supposed to be executed
				{
					Platform.Instance.RegisterNopCommand(this);
					Platform.Instance.RegisterNopCommandContext(this);
				}
				else
				{
					Platform.Instance.RegisterRunCommand(this);
					Platform.Instance.RegisterRunCommandContext(this);
				}
			}
		}

		/// <summary>
		/// Gets the string.
		/// </summary>
		/// <param name="id">The id.</param>
		private string GetString(string id)
		{
			try
			{
				return this.Manifest.PlugInInfo.Resources.GetString(id);
			}
			catch(NullReferenceException)
			{
				return id;
			}
		}	

		/// <summary>
		/// Gets the object.
		/// </summary>
		/// <param name="id">The id.</param>
		private object GetObject(string id)
		{
			try
			{
				return this.Manifest.PlugInInfo.Resources.GetObject(id);
			}
			catch(NullReferenceException)
			{
				return null;
			}
		}	
	}    
}
