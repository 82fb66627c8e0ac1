using System.Drawing.Printing;
using System.Drawing;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// This class is a custom print controller. The print controller directs print jobs to printers. The standard print controller is
    /// used when a document is printed. ( Same thing with a print preview dialog except that the preview controller is used )
    /// This custom print controller subclasses the standard print controller and forwards every call to it.
    /// </summary>
    public class DefaultPrintController : StandardPrintController
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DefaultPrintController()
        {

        }

        /// <summary>
        /// Method called when a print job is ready to start.
        /// </summary>
        /// <param name="prnDoc"></param>
        /// <param name="pea"></param>
        public override void OnStartPrint(PrintDocument prnDoc, PrintEventArgs pea)
        {
            // Every hook only forwards to StandardPrintController, so printing through this
            // controller behaves exactly like the standard one; per-job behaviour belongs in
            // overrides here.
            base.OnStartPrint(prnDoc, pea);
        }

        /// <summary>
        /// Method called when a print job is beginning to print the next qui sheet.
        /// </summary>
        /// <param name="prnDoc"></param>
        /// <param name="ppea"></param>
        /// <returns></returns>
        public override Graphics OnStartPage(PrintDocument prnDoc, PrintPageEventArgs ppea)
        {
            // The Graphics returned here is the one PrintJob.onPrintPage draws into for the sheet,
            // so an override must still return a valid device context.
            return base.OnStartPage(prnDoc, ppea);
        }

        /// <summary>
        /// Method called when a print job is finished to print the current qui sheet.
        /// </summary>
        /// <param name="prnDoc"></param>
        /// <param name="ppea"></param>
        public override void OnEndPage(PrintDocument prnDoc, PrintPageEventArgs ppea)
        {
            // The base call ends the sheet on the printer; leaving it out would leave the page
            // open.
            base.OnEndPage(prnDoc, ppea);
        }

        /// <summary>
        /// Method called when a print job is finished.
        /// </summary>
        /// <param name="prnDoc"></param>
        /// <param name="pea"></param>
        public override void OnEndPrint(PrintDocument prnDoc, PrintEventArgs pea)
        {
            // The base call closes the job on the printer side; it has to run even when no sheet
            // was drawn.
            base.OnEndPrint(prnDoc, pea);
        }
    }
}
