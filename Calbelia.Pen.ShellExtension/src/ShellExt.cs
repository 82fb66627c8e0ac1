/*
 * Renders document thumbnails off the calling thread. CreateAsyncImage loads one file as a preview
 * and draws it centered into a bitmap of the requested size. It sets m_evDone when finished and
 * leaves m_bitmap null on failure. CreateAsyncImageManager runs one worker thread that waits for
 * either a kill signal or queued work, then runs queued images one at a time. Its Dispose sets the
 * kill event and joins the thread.
 */
using System;
using System.Threading;
using System.Collections;
using Microsoft.Win32;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Preview;
using System.Drawing;

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>
	/// Class to write an icon for a single thread/async call given a LSS documents information.
	/// </summary>
	partial class CreateAsyncImage : IDisposable
	{
		static private IDocumentSerialization		m_serializer;

		private Bitmap								m_bitmap;
		private string								m_fileName;
		private ManualResetEvent					m_evDone;

		static CreateAsyncImage()
		{
			m_serializer = DocumentSerializerFactory.Create();
		}

		unsafe public CreateAsyncImage(string filename, tagSIZE *prgSize)
		{
			m_fileName	= filename;
			m_evDone	= new ManualResetEvent(false);
			m_bitmap	= new Bitmap(prgSize->cx, prgSize->cy);
		}

		public void Run()
		{
			try
			{
				IDocument	document	= m_serializer.Load(m_fileName, ModelType.Preview);
				Image		image;

				using(Graphics gfx = Graphics.FromImage(m_bitmap))
				{
					gfx.Clear(Color.FromArgb(214, 223, 247));

					image			= ThumbnailMaker.MakeThumbnail(document);

					// Size in inches (pixels / dpi), so unequal resolutions keep the true aspect.
					// For example, 800×600 px at 100×50 dpi gives 8×12 in.
					// libgdiplus (Mono) gives a new bitmap no resolution (0): its pixels then stand.
					SizeF size = image.HorizontalResolution > 0 ? new SizeF(image.Width / image.HorizontalResolution, image.Height / image.VerticalResolution) : new SizeF(image.Width, image.Height);

					// Scale factor that fits the image inside the bitmap while keeping its aspect;
					// the width uses one pixel less, and the draw offset adds that pixel back on
					// the left. Example: bitmap 96×96 and size 8×12 give h = 95/8 = 11.875 and v =
					// 96/12 = 8. Ratio 8 yields 64×96, drawn at x = (95-64)/2+1 = 16.5, y = 0.
					float h = ((float)m_bitmap.Width - 1) / size.Width;
					float v = (float)m_bitmap.Height / size.Height;

					float ratio = Math.Min(h, v);

					size.Width *= ratio;
					size.Height *= ratio;

					gfx.DrawImage(image, ((float)m_bitmap.Width - 1 - size.Width)/2 + 1, ((float)m_bitmap.Height - size.Height)/2, size.Width, size.Height);
					image.Dispose();
				}
			}
			catch(System.Exception)
			{
				m_bitmap = null;
			}
			finally
			{
				// Set on success and failure alike, so a waiter is not left blocked by an
				// exception.
				m_evDone.Set();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing && m_bitmap != null)
			{
				m_bitmap.Dispose();
			}
		}

		public virtual void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	class CreateAsyncImageManager : IDisposable
	{
		Thread		m_thread;
		Queue		m_queue;
		ManualResetEvent	m_evDataAvailable;
		ManualResetEvent	m_evKilled;

		public CreateAsyncImageManager()
		{
			m_queue				= System.Collections.Queue.Synchronized(new Queue());
			m_evKilled			= new ManualResetEvent(false);
			m_evDataAvailable	= new ManualResetEvent(false);
			m_thread			= new Thread( new ThreadStart(RunThread) );

			m_thread.Start();
		}

		public void Queue(CreateAsyncImage image)
		{
			m_queue.Enqueue(image);
			m_evDataAvailable.Set();
		}

		unsafe public void *GetResult(CreateAsyncImage image)
		{
			return image.GetResult();
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_evKilled.Set();
				m_thread.Join();
			}
		}

		public virtual void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void RunThread()
		{
			WaitHandle[] handles = new WaitHandle[2] { m_evKilled, m_evDataAvailable };

			// WaitAny returns the lowest signalled index, so the kill event wins over pending work
			// and ends the loop.
			while(WaitHandle.WaitAny(handles) != 0)
			{
				// Reset before draining: an item queued during the drain sets the event again, so
				// the next wait still wakes for it.
				m_evDataAvailable.Reset();

				try
				{
					while(true)
					{
						// Dequeue throws on an empty queue; the catch ends this drain and returns
						// to waiting.
						CreateAsyncImage image = (CreateAsyncImage)m_queue.Dequeue();
							
						image.Run();
					}
				}
				catch (System.Exception)
				{

				}
			}
		}
	}
}
