/*
 * Runs handwriting recognition over a document's pages, either synchronously for all pages or for
 * one page, or on a background thread for a chosen list of page indexes. Each synchronous
 * conversion restarts the shared recognition engine, reads the page's strokes through the current
 * tag configuration, and hands them to Controller.Process. It stops the engine afterwards only if
 * it was not running on entry. The background path calls Convert(int) for each index, checks the
 * abort flag between pages, and reports the outcome through the done callback.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.TextConverter
{
    public class DocumentConverter
    {
        public DocumentConverter(IDocument document)
        {
            m_document = document;
        }

        public bool ConversionAborted { get { return m_conversionAborted; } }

        public delegate void ConversionDoneHandler(bool aborted);

        /// <summary>
        /// Builds the index list 0..Count-1 and converts every page; for a three-page document the
        /// list is {0, 1, 2}.
        /// </summary>
        public void BeginConvert(ConversionDoneHandler doneHandler)
        {
            int[] indexes = new int[m_document.Pages.Count];
            for (int i = 0; i < m_document.Pages.Count; i++)
            {
                indexes[i] = i;
            }
            BeginConvert(indexes, doneHandler);
        }

        public void BeginConvert(int[] pageIndexes, ConversionDoneHandler doneHandler)
        {
            // The flag is cleared before the thread starts, so an abort left over from an earlier
            // run does not end this one at once.
            m_conversionAborted = false;
            ConvertThread threadHolder = new ConvertThread(this, pageIndexes, doneHandler);
            threadHolder.Start();
        }

        public void AbortConversion()
        {
            // Only sets the flag. The worker sees it before starting the next page, so a page
            // already being processed runs to completion.
            m_conversionAborted = true;
        }

        public void Convert()
        {
            // Remembering the running state leaves the engine as the caller had it: if it was off
            // on entry, it is stopped again at the end.
            bool alreadyRunning = Controller.IsRunning;
            Controller.StopEngine();
            Controller.StartEngine();

            TagConfiguration tagConfig = TagConfiguration.Get();
            foreach (IPage aPage in m_document.Pages)
            {
                IStroke[] strokes = TagServices.GetFundationStrokes(aPage, tagConfig);
                Controller.Process(aPage, strokes);
            }

            if (alreadyRunning == false)
            {
                Controller.StopEngine();
            }
        }


        public void Convert(int pageIndex)
        {
            // Each call stops and restarts the engine, so a background run restarts it once for
            // every page it converts.
            bool alreadyRunning = Controller.IsRunning;
            Controller.StopEngine();
            Controller.StartEngine();

            TagConfiguration tagConfig = TagConfiguration.Get();
            IStroke[] strokes = TagServices.GetFundationStrokes(m_document.Pages[pageIndex], tagConfig);
            Controller.Process(m_document.Pages[pageIndex], strokes);

            if (alreadyRunning == false)
            {
                Controller.StopEngine();
            }
        }


        private class ConvertThread
        {
            public ConvertThread(DocumentConverter documentConverter, int[] pageIndexes, ConversionDoneHandler doneHandler)
            {
                m_documentConverter = documentConverter;
                m_pageIndexes = pageIndexes;
                m_doneHandler = doneHandler;

                m_thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Run));
                m_thread.Name = "Document Converter";
            }

            public void Start()
            {
                m_thread.Start();
            }

            private void Run()
            {
                try
                {
                    bool aborted = false;
                    // The abort check comes before each conversion, so an abort requested during
                    // the last page still reports false.
                    foreach (int index in m_pageIndexes)
                    {
                        if (m_documentConverter.ConversionAborted)
                        {
                            aborted = true;
                            break;
                        }
                        m_documentConverter.Convert(index);
                    }

                    // The callback runs on the worker thread, and receives false when every index
                    // was processed.
                    if (m_doneHandler != null)
                    {
                        m_doneHandler(aborted);
                    }
                }
                catch
                {
                    // Any exception from a page conversion ends the loop and is reported as an
                    // aborted run.
                    if (m_doneHandler != null)
                    {
                        m_doneHandler(true);
                    }
                }

                // Keeps this holder object reachable until Run has finished.
                System.GC.KeepAlive(this);
            }

            private DocumentConverter m_documentConverter;
            private int[] m_pageIndexes;
            private ConversionDoneHandler m_doneHandler;

            private System.Threading.Thread m_thread;
        }

        private IDocument m_document;
        private bool m_conversionAborted;
    }
}
