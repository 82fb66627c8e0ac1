/*
 * Declares the controls and state fields of the pen settings dialog, builds the form in its
 * constructor and frees designer components on disposal. The constructor runs designer setup, then
 * brand setup, then turns a '#'-marked span of the help label's text into a clickable link, and
 * finally calls SetPenDocked with both flags false. The help link step reads m_helpLinkLabel, so
 * it has to run after InitializeComponent has created that label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Calbelia.Win32;
using Calbelia.Pen;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings
{
	public partial class PenSettings : IoDialog
	{		
	 	private bool							m_dataDirty = false;
		private bool							m_isInitializing = false;
		private TransactionLog					m_tabTLog = null;
		private IEngine							m_engine = null;

		private PenSettingsEvent    m_penSettingsEvent = new PenSettingsEvent();        

		private System.Windows.Forms.Panel		m_panelFooter;
		private System.Windows.Forms.Panel		m_panelPenInfo;
		private System.Windows.Forms.Panel		m_panelContent;
		private System.Windows.Forms.Label		m_labelPensConnected;
		private System.Windows.Forms.Label		m_labelSelectPen;
        private ComboBox                        m_comboBoxPenIds;
        private System.Windows.Forms.GroupBox   m_groupBoxStatus;
        private System.Windows.Forms.Label		m_labelRecent;
		private System.Windows.Forms.Label		m_labelDownloadDate;
        private System.Windows.Forms.GroupBox	m_groupBoxLine1;
        private System.Windows.Forms.GroupBox   m_groupBoxLine2;
        private System.Windows.Forms.Label		m_labelBatteryInfo;
		private System.Windows.Forms.Label      m_labelAutoPower;
        private System.Windows.Forms.ComboBox   m_comboBoxAutoPower;
        private System.Windows.Forms.Label		m_labelMemory;
		private System.Windows.Forms.Label		m_labelPenDriverVersion;
		private System.Windows.Forms.Button		m_buttonHelp;
		private System.Windows.Forms.TabControl	m_tabControlConfig;

		private System.Windows.Forms.TabPage	m_tabPageDownload;
		private System.Windows.Forms.TabPage	m_tabPagePassword;
		private System.Windows.Forms.TabPage	m_tabPageUserInfo;
		private System.Windows.Forms.TabPage	m_tabPageEService;
		
		private System.Windows.Forms.Label		m_labelView;
		private System.Windows.Forms.ComboBox	m_comboBoxViewList;
		private System.Windows.Forms.Panel		m_panelView;
		private System.Windows.Forms.Panel		m_panelUserInfo;

		private System.Windows.Forms.Button		m_buttonOK;
		private System.Windows.Forms.Button		m_buttonCancel;
		private System.Windows.Forms.Label		m_labelOwner;
		private Download	 	m_downloadControl;
		private ContactInfo	 	m_contactInfoControl;		
		private Password	 	m_passwordControl;		
		private EnterpriseService m_eServiceControl;
		private System.Windows.Forms.Label m_labelDownloadTime;
		private System.Windows.Forms.Label m_labelOwnerInfo;
		private DeliveryAddress m_deliveryAddressControl;
		private InvoiceAddress m_invoiceAddressControl;
		private TabPageErrorProvider m_errorProvider;
		private System.Windows.Forms.Label m_labelFirmwareVersion;
		private System.Windows.Forms.Button m_buttonApply;
		private System.Windows.Forms.PictureBox m_pictureBoxStatus;
		private System.Windows.Forms.ImageList m_imageListStatus;
		/// <summary>
		/// Container for designer-created components, released by Dispose only on the managed
		/// disposal path.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel m_helpLinkLabel;
		/// <summary>
		/// Both message-box handles start as NullWindow rather than null.
		/// </summary>
		private NativeWindowHandle m_savePenInfoMessageBox = NativeWindowHandle.NullWindow;
		private NativeWindowHandle m_reloadPenInfoMessageBox = NativeWindowHandle.NullWindow;
		private System.Windows.Forms.ComboBox comboBox1;
		private bool m_needToShowBluetoothInformation = false;
		private bool m_needToShowNbosInformation = false;
		private System.Windows.Forms.Label m_labelPenSoftwareVersion;
		private System.Windows.Forms.TabPage m_tabPageBluetooth;
		private Bluetooth m_bluetoothControl;
		private System.Windows.Forms.TabPage m_tabPageClock;
		private Clock m_clockControl;
		private System.Windows.Forms.Label m_labelPenPhalVersion;
		private System.Windows.Forms.TabPage m_tabPageTLog;        

        public PenSettings()
		{
			// Must come first, because the following steps read controls such as m_helpLinkLabel
			// that this call creates.
			InitializeComponent();
			InitializeComponentBrand();
            InitializeHelpLink();
			
			// Dialog starts with SetPenDocked called with both arguments false.
			SetPenDocked(false, false);
		}

        private void InitializeHelpLink()
        {
            // Text is captured before the markers are stripped, so the '#' positions are measured
            // on the marked-up string.
            string text = m_helpLinkLabel.Text;
            if (File.Exists(Calbelia.Pen.Configuration.HelpFilePath))
            {
                int linkStart = text.IndexOf("#");
                // Length counts only the characters between the two markers; for "See #help# now"
                // the start is 4 and the last '#' is at 9, giving 9 - 4 - 1 = 4.
                int linkLength = text.LastIndexOf("#") - linkStart - 1;
                // With a single '#' the length is -1, and a '#' at index 0 gives a start of 0, so
                // no link area is set in either case.
                if (linkLength > 0 && linkStart > 0)
                {
                    // The start index still fits the stripped text, because only the opening '#'
                    // comes before the link; "See help now" has "help" at index 4 with length 4.
                    m_helpLinkLabel.LinkArea = new LinkArea(linkStart, linkLength);
                }
            }
            // Markers are removed whether or not the help file exists, so the label never shows
            // '#'.
            m_helpLinkLabel.Text = text.Replace("#", "");
        }

		protected override void Dispose( bool disposing )
		{
			// Components are disposed only when called with disposing true, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Base disposal runs on both paths, after the components are released.
			base.Dispose( disposing );
		}
	}
}
