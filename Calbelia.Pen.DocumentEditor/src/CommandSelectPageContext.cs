/*
 * Holds two command contexts. The page selection context shows its control only while the film
 * strip is visible and keeps it enabled whatever the command's state. The time span context shows
 * its control only when the command is runnable, and it builds new arguments on each read from the
 * two cursor values of the view's time span selector.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandSelectPageContext
    /// </summary>
    public class CommandSelectPageContext : DefaultCommandContext
    {
        public CommandSelectPageContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }
        
        public override bool Visible(bool commandRunnable)
        {
            return m_controller.View.FilmStripVisible;
        }
        
        public override bool Enabled(bool commandRunnable)
        {
            return true;
        }
    }
    
    /// <summary>
    /// CommandSelectTimeSpanContext
    /// </summary>
    public class CommandSelectTimeSpanContext : DefaultCommandContext
    {
        public CommandSelectTimeSpanContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }
        
        public override bool Visible(bool commandRunnable)
        {
            return commandRunnable;
        }
        
        public override object CommandArgs
        {
            get
            {
                var param = new SelectTimeSpanParam();
                
                // ValueC1 and ValueC2 become the first and last stroke bounds. They are read each
                // time CommandArgs is requested, so they reflect the selector's positions at that
                // moment.
                param.firstStroke = m_controller.View.TimeSpanSelector.ValueC1;
                param.lastStroke = m_controller.View.TimeSpanSelector.ValueC2;
                    
                return param;
            }
        }
    }

}
