/*
 * Writes metafiles and bitmaps to disk and returns the path actually used. Both SaveAs overloads
 * first pass the requested path through CheckFileName. The metafile path replays the image into a
 * new EMF+ dual file, recorded against a screen device context. The bitmap path picks a GDI+
 * encoder by format and saves with a fixed set of encoder parameters. Save failures surface as
 * SaveImageException.
 */
namespace Calbelia.Persistence
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// Summary description for ImageSerializer. Serialization mechanism to Save the current MetaFile And Bitmap Objects on Graphics EMF Object.
	/// </summary>
	public class ImageSerializer
	{
		#region Meta File Serializer

		public static string SaveAs(Metafile metaFileImage, string originalFile, ImageFormat imageFormat)
		{
			string file = CheckFileName(originalFile);

			UserControl uctrlForSaveImage = new UserControl();
			Graphics gStream = uctrlForSaveImage.CreateGraphics();
			IntPtr dc = gStream.GetHdc();

			try
			{
				FileStream fileStream = new FileStream(file, FileMode.OpenOrCreate);

				// Records a metafile the size of the source, in pixels, straight into the file
				// stream; EmfPlusDual stores both EMF+ and plain EMF records.
				Metafile mtf = new Metafile(fileStream, dc, new Rectangle(0, 0, metaFileImage.Width, metaFileImage.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual );
				// The reference context is needed only while the Metafile is constructed, so it is
				// released and its Graphics disposed before drawing.
				gStream.ReleaseHdc(dc);
				gStream.Dispose();

				// Drawing the source onto a Graphics over the new metafile records it; disposing
				// that Graphics before closing the stream completes the recording.
				gStream = Graphics.FromImage(mtf);
				gStream.DrawImage(metaFileImage, 0, 0);

				gStream.Dispose();
				fileStream.Close();
			}
			catch (Exception exc)
			{
				gStream.ReleaseHdc(dc);
				gStream.Dispose();

				throw new SaveImageException("Unable to Save Image", exc);
			}

			uctrlForSaveImage.Dispose();
			return file;
		}

		#endregion
		#region Bitmap Serializer

		/// <summary>
		/// Returns the path written, which may be an alternate name chosen by CheckFileName; any
		/// save error is wrapped in SaveImageException with the original message.
		/// </summary>
		public static string SaveAs(Bitmap bitmapImage, string originalFile, ImageFormat imageFormat)
		{
			string file = CheckFileName(originalFile);

			try
			{
				SaveBitmapImage(bitmapImage, file, imageFormat);
			}
			catch (System.Exception e)
			{
				throw new SaveImageException(e.Message, e);
			}

			return file;
		}

		#endregion
		#region Other Public Methods
		/// <summary>
		/// Resets attributes to Normal, clearing read-only, and deletes any existing file so
		/// originalFile can be written; if any step throws, it builds a new name in the same folder
		/// instead.
		/// </summary>
		private static string CheckFileName(string originalFile)
		{
			try
			{
				FileInfo fileName = new FileInfo(originalFile);
				
				if (fileName.Exists)
					fileName.Attributes = FileAttributes.Normal;

				File.Delete(originalFile);
				return originalFile;
			}
			catch
			{
				string tempFileName = Path.GetTempFileName();
				// Example: for a temp file tmp1A2B.tmp and originalFile C:\out\chart.png,
				// stripping "tmp" gives "~1A2B.png", so the result is C:\out\chart~1A2B.png.
				string newExtension = "~" + Path.GetFileNameWithoutExtension(tempFileName).Replace("tmp", string.Empty) + Path.GetExtension(originalFile);

				string newFile = Path.Combine(Path.GetDirectoryName(originalFile), Path.GetFileNameWithoutExtension(originalFile) + newExtension);
				// GetTempFileName creates an empty file, which is deleted because only its unique
				// name was wanted.
				File.Delete(tempFileName);

				return newFile;
			}
		}

		#region Image File Saving
        
		/// <summary>
		/// JPEG, PNG, TIFF and GIF go through their codec, looked up by MIME type, with the shared
		/// encoder parameters; any other format falls back to Save(path, format) with default
		/// settings.
		/// </summary>
		private static void SaveBitmapImage(Bitmap bitmapImage, string saveFileName, ImageFormat imageFormat)
		{
			ImageCodecInfo _CodecInfo;
			EncoderParameters _EncoderParams;
			GetImageEncoder(out _EncoderParams);
			
			if (imageFormat.Guid == ImageFormat.Jpeg.Guid)
			{
			    _CodecInfo = GetImageCodecInfo(MimeType.Jpeg);
				bitmapImage.Save(saveFileName, _CodecInfo, _EncoderParams);
				return;
			}
			
			if (imageFormat.Guid == ImageFormat.Png.Guid)
			{
				_CodecInfo = GetImageCodecInfo(MimeType.Png);
				bitmapImage.Save(saveFileName, _CodecInfo, _EncoderParams);
				return;
			}
			
			if (imageFormat.Guid == ImageFormat.Tiff.Guid)
			{
				_CodecInfo = GetImageCodecInfo(MimeType.Tiff);
				bitmapImage.Save(saveFileName, _CodecInfo, _EncoderParams);
				return;
			}
			
			if (imageFormat.Guid == ImageFormat.Gif.Guid)
			{
				_CodecInfo = GetImageCodecInfo(MimeType.Gif);
				bitmapImage.Save(saveFileName, _CodecInfo, _EncoderParams);
				return;
			}
			
			bitmapImage.Save(saveFileName, imageFormat);
		}

		#endregion
		#region Some Private Methods for Saving Image

		private static void GetImageEncoder(out EncoderParameters encoderParameters)
		{
			// The same three parameters go to every codec chosen above: full quality, LZW
			// compression and 24-bit color depth.
			encoderParameters = new EncoderParameters(3);
			encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
			encoderParameters.Param[1] = new EncoderParameter(Encoder.Compression, (long) EncoderValue.CompressionLZW);
			encoderParameters.Param[2] = new EncoderParameter(Encoder.ColorDepth, 24L);
		}
		
		/// <summary>
		/// Searches the installed encoders for an exact MIME string and returns null when none
		/// matches.
		/// </summary>
		private static ImageCodecInfo GetImageCodecInfo(string mimeType)
		{
			ImageCodecInfo[] imageCodecInfo = ImageCodecInfo.GetImageEncoders();
			for(int i = 0; i < imageCodecInfo.Length; i++)
				if (imageCodecInfo[i].MimeType == mimeType)
					return imageCodecInfo[i];
			
			return null;
		}
		
		private class MimeType
		{
			public const string Jpeg = "image/jpeg";
			public const string Png = "image/png";
			public const string Gif = "image/gif";
			public const string Tiff = "image/tiff";
		}
		#endregion
		#endregion
	}
}
