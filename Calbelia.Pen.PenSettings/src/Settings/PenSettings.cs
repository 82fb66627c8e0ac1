/*
 * A pen settings dialog built on IoDialog. The constructor sets up the controls, applies branding
 * and then prepares the help link, in that order. The help label's text marks its clickable span
 * with '#' characters. That span becomes a link only when the help file exists, and the markers
 * are removed from the text either way. Dispose releases the component container before the base
 * dialog cleans up.
 */
namespace Calbelia.Pen.Settings
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    using Calbelia.Pen.Device;
    using LplsLib.DataCapsule;
    using LplsLib.DataCapsule.Graph;
    using LplsLib.DataCapsule.Note;

    public partial class PenSettings : IoDialog
    {
        private bool m_dataDirty;
        private bool m_isUndoSelection;
        private bool m_isInitializing;
        private PenSettingsEvent m_penSettingsEvent = new PenSettingsEvent() ;

        private Panel m_panelFooter;
        private Panel m_panelPenInfo;
        private Panel m_panelContent;
        private Label m_labelPensConnected;
        private Label m_labelSelectPen;
        private ComboBox m_comboBoxPenIds;
        private GroupBox m_groupBoxStatus;
        private Label m_labelRecent;
        private Label m_labelDownloadDate;
        private GroupBox m_groupBoxLine1;
        private GroupBox m_groupBoxLine2;
        private Label m_labelBatteryInfo;
        private Label m_labelAutoPower;
        private ComboBox m_comboBoxAutoPower;
        private Label m_labelMemory;
        private Label m_labelPenDriverVersion;
        private Button m_buttonHelp;
        private TabControl m_tabControlConfig;
        private TabPage m_tabPageDownload;
        private TabPage m_tabPagePassword;
        private TabPage m_tabPageUserInfo;
        private TabPage m_tabPageEService;
        private Label m_labelView;
        private ComboBox m_comboBoxViewList;
        private Panel m_panelView;
        private Panel m_panelUserInfo;
        private Button m_buttonOK;
        private Button m_buttonCancel;
        private Label m_labelOwner;
        private Download m_downloadControl;
        private ContactInfo m_contactInfoControl;
        private Password m_passwordControl;
        private EnterpriseService m_eServiceControl;
        private Label m_labelDownloadTime;
        private Label m_labelOwnerInfo;
        private DeliveryAddress m_deliveryAddressControl;
        private InvoiceAddress m_invoiceAddressControl;
        private ErrorProvider m_errorProvider;
        private Label m_labelFirmwareVersion;
        private Button m_buttonApply;
        private PictureBox m_pictureBoxStatus;
        private ImageList m_imageListStatus;
        private IContainer components;
        private Label m_labelPenSoftwareVersion;
        private TabPage m_tabPageTLog;
        private TransactionLog m_tabTLog ;
        private IEngine m_engine;
        private LinkLabel m_helpLinkLabel;
        private ComboBox comboBox1;

        public PenSettings()
        {
            InitializeComponent();

            // InitializeHelpLink reads and rewrites m_helpLinkLabel.Text, so it runs last, after
            // the label has been created and branded.
            InitializeComponentBrand();

            InitializeHelpLink();
        }

        private void InitializeHelpLink()
        {
            //
            // The help link label
            //
            string strHelp = m_helpLinkLabel.Text;

            // initialize the help link label and hyperlink.
            if (File.Exists(Configuration.HelpFilePath))
            {
                // The link covers the text between the first and last '#'. For "See #Help# now",
                // start is 4 and the last '#' is at 9, so length is 9 - 4 - 1 = 4. Once the
                // markers are removed, "Help" sits at index 4, because dropping the first '#'
                // shifts it left by one.
                int start = strHelp.IndexOf("#");
                int length = strHelp.LastIndexOf("#") - start - 1;

                // No '#' gives start -1, a lone '#' gives length -1, and a '#' at index 0 fails
                // start > 0. In each of these cases the LinkArea is left unchanged.
                if (length > 0 && start > 0)
                {
                    // initialize the link area
                    // length of the link is the text 
                    // length between the first and last brands
                    m_helpLinkLabel.LinkArea = new LinkArea(start, length);
                }
            }
            // remove unwanted brands
            m_helpLinkLabel.Text = strHelp.Replace("#", "");
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            // Always called, so the base dialog frees its own resources whether or not disposing
            // is true.
            base.Dispose(disposing);
        }
    }
}
