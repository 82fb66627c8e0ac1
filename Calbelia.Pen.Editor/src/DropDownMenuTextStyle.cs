/*
 * Keeps a toolbar button's drop-down menu of text styles in step with a chosen current style. The
 * constructor hands OnClick to TextStyleMenuHelper as the click handler. A picked style item, or
 * the result of the helper's GetMoreStyle, becomes the current style. Update then has the helper
 * add an item for that style and ticks only the matching items. Finally the click is passed to the
 * toolbar as a click on the owning button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Editor
{
    public class DropDownMenuTextStyle : ContextMenu
    {
        protected TextStyleMenuHelper m_textStyleMenuHelper = null;
        protected ToolBarEx           m_toolBar = null;
        protected ToolBarButton       m_button = null;

        protected TextStyle m_currentStyle = new TextStyle();
        protected TextStyle m_initialStyle = new TextStyle();

        public DropDownMenuTextStyle(ToolBarEx toolBar, ToolBarButton button)
        {
            m_toolBar = toolBar;
            m_button  = button;
            EventHandler OnClickObj = new EventHandler(OnClick);
            m_textStyleMenuHelper = new TextStyleMenuHelper(this, OnClickObj);

            InitializeComponent();
        }

        private void InitializeComponent()
        {

        }

        /// <summary>
        /// Any sender that is not a MenuItemTextStyle is treated as a request for more styles,
        /// seeded from the initial style.
        /// </summary>
        private void OnClick(object obj, EventArgs ea)
        {
            if(obj is MenuItemTextStyle)
            {
                MenuItemTextStyle menuItem = (MenuItemTextStyle)obj;
                m_currentStyle = new TextStyle(menuItem.TextStyle.Color, menuItem.TextStyle.Font);
            }
            else
            {
                TextStyle style = new TextStyle(m_initialStyle.Color, m_initialStyle.Font);

                // When the helper returns false, the current style, the ticks and the toolbar are
                // all left untouched.
                if(!m_textStyleMenuHelper.GetMoreStyle(ref style))
                    return;
                    
                m_currentStyle = new TextStyle(style.Color, style.Font);
            }

            Update();

            // This runs after Update, so the menu already shows the new style when the toolbar
            // handles the click.
            m_toolBar.OnButtonClick(obj, new ToolBarButtonClickEventArgs(m_button));
        }

        public void Update()
        {
            m_textStyleMenuHelper.AddTextStyleItem(m_currentStyle.Font, m_currentStyle.Color);

            foreach(MenuItem menuItem in this.MenuItems) 
            {
                if(menuItem is MenuItemTextStyle)
                {
                    // An item is ticked only when both color and font match, so the same font in
                    // another color stays unticked.
                    if (((MenuItemTextStyle)menuItem).TextStyle.Color == m_currentStyle.Color && 
                                          ((MenuItemTextStyle)menuItem).TextStyle.Font.Equals(m_currentStyle.Font))
                        menuItem.Checked = true;
                    else 
                        menuItem.Checked = false;
                }
            }
        }

        #region Properties
        public TextStyle CurrentStyle
        {
            get { return m_currentStyle; }
            set 
            { 
                m_currentStyle = value; 
                Update();
            }
        }

        public TextStyle InitialStyle
        {
            get { return m_initialStyle; }
            set 
            { 
                // Unlike CurrentStyle, this does not call Update. It only seeds the next
                // GetMoreStyle call.
                m_initialStyle = value;
            }
        }
        #endregion
    }
}
