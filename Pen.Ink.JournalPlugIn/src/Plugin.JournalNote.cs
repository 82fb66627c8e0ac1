using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

using Calbelia.PlugIns;

using Microsoft.Ink;

using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.Journal
{
    /// <summary>
    /// Journal PlugIn: the note itself, built on the STA thread that CreateJournalNote starts.
    /// </summary>
    public partial class PlugIn
    {
        #region [Journal method]

        /// <summary>
        /// Puts the strokes of every page of the selected documents into the collector's ink, one page
        /// below the other, saves the ink to the note file and opens it with Journal. Errors are logged
        /// here: they would not reach Run from this thread.
        /// </summary>
        private void ThreadCreateJournalNote()
        {
            try
            {
                if (m_journalAppPath.Length == 0)
                {
                    throw new JournalPlugInException("Windows Journal is not installed.");
                }

                Microsoft.Ink.Ink ink = m_inkCollector.Ink;
                ink.DeleteStrokes();

                // Page coordinates are drawn as pixels; the ink takes them in ink space.
                int top = 0;
                foreach (ISelectedItem selectedItem in m_selection.SelectedItems)
                {
                    IDocument document = (IDocument)selectedItem.Object;
                    if (!document.IncludesStrokes)
                    {
                        DocumentSerializer.Load(document);
                    }
                    foreach (IPage page in document.Pages)
                    {
                        foreach (IStroke stroke in page.Strokes)
                        {
                            PointF[] strokePoints = stroke.Points;
                            Point[] points = new Point[strokePoints.Length];
                            for (int i = 0; i < strokePoints.Length; i++)
                            {
                                points[i] = new Point((int)Math.Round(strokePoints[i].X), top + (int)Math.Round(strokePoints[i].Y));
                            }
                            m_inkCollector.Renderer.PixelToInkSpace(m_graphics, ref points);
                            ink.CreateStroke(points);
                        }
                        top += page.Size.Height;
                    }
                }

                string notePath = Path.Combine(Path.GetTempPath(), Resources.FileName);
                File.WriteAllBytes(notePath, ink.Save(PersistenceFormat.InkSerializedFormat));
                Process.Start(m_journalAppPath, "\"" + notePath + "\"");
            }
            catch (Exception ex)
            {
                Platform.LogMessage(true, ex.Message);
            }
        }

        #endregion
    }
}
