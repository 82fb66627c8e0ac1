/*
 * Lets the user edit comment font and color, line width and color, page count, filmstrip,
 * grouping-prompt and save-warning preferences through a view created in the constructor. When the
 * view raises LoadConfig, the current Configuration values are copied into it, and only then does
 * the controller start listening to the view's SettingsChanged. Each later edit sets a dirty flag
 * and is passed on to this controller's own SettingsChanged subscribers. ApplyChanges writes the
 * view's values back to Configuration only when that flag is set or a save is forced.
 */
using System;
using System.Windows.Forms;

using Calbelia.PlugIns;

namespace Calbelia.Pen.SoftwareConfiguration
{
    public class EditSoftwareConfigurationController : IConfigurer
	{
		#region attributs
		/// <summary>
		/// Assigned only in the constructor, so View and both handlers always work on the same view
		/// instance.
		/// </summary>
		private IEditSoftwareConfiguration m_view;
        /// <summary>
        /// Set by OnSettingsChanged and cleared by ApplyChanges before it writes, so a second
        /// ApplyChanges(false) with no new edit writes nothing.
        /// </summary>
        private bool m_mustBeSaved;
		#endregion // attributs

		#region constructeurs
		public EditSoftwareConfigurationController()
        {
            m_view = new EditView();

            m_view.Title		= Resources.StringEditTab;
			m_view.LoadConfig	+= new EventHandler(OnLoadConfig);
        }
		#endregion // constructeurs

		#region public methods
        public UserControl View
		{
			get { return m_view.Control; }
		}
        #endregion // public methods

        #region IConfigurer members
        public string ConfigurationRoot
        {
            // The value is ignored; these settings are read and written through the static
            // Configuration members instead.
            set { }
        }

        public void ApplyChanges(bool forceSave)
        {
            if (m_mustBeSaved || forceSave)
            {
                m_mustBeSaved = false;
                Configuration.PageEditor.CommentFont = m_view.CommentFont;
                Configuration.PageEditor.CommentColor = m_view.CommentColor;
                // Only a page count of exactly 2 turns two-page mode on; 1 or any other value
                // stores false. OnLoadConfig maps it back as true to 2 and false to 1.
                Configuration.Organizer.TwoPage = m_view.NumberOfPage == 2;
                Configuration.Organizer.ShowFilmStripInEditMode = m_view.ShowFilmstripInEditMode;
                Configuration.PageEditor.LineWidth = m_view.LineWidth;
                Configuration.PageEditor.LineColor = m_view.LineColor;
                Configuration.Organizer.AskMeWhereToGroup = m_view.AskEachTimeGroupRecipientFilename;
                Configuration.PageEditor.ShowWarningMessageBeforeSavingEditedDocument = m_view.ShowWarningMessage;
            }
        }
        #endregion // IConfigurer members

        public event EventHandler SettingsChanged;

        void OnLoadConfig(object sender, EventArgs e)
        {
            m_view.CommentFont						= Configuration.PageEditor.CommentFont;
            m_view.CommentColor						= Configuration.PageEditor.CommentColor;
            m_view.NumberOfPage						= Configuration.Organizer.TwoPage ? 2 : 1;
            m_view.ShowFilmstripInEditMode			= Configuration.Organizer.ShowFilmStripInEditMode;
            m_view.LineWidth						= Configuration.PageEditor.LineWidth;
            m_view.LineColor						= Configuration.PageEditor.LineColor;
            m_view.AskEachTimeGroupRecipientFilename= Configuration.Organizer.AskMeWhereToGroup;
            m_view.ShowWarningMessage				= Configuration.PageEditor.ShowWarningMessageBeforeSavingEditedDocument;

            // Because this subscription comes after the fill above, any SettingsChanged the view
            // raises while being filled is not seen, so loading alone does not mark the page as
            // needing a save.
            m_view.SettingsChanged += new EventHandler(OnSettingsChanged);
        }
        void OnSettingsChanged(object sender, EventArgs e)
        {
            m_mustBeSaved = true;
            if (SettingsChanged != null)
            {
                SettingsChanged(sender, e);
            }
        }
    }
}
