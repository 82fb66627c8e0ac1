/*
 * Adds four Explorer detail columns for .pen files: To, Subject, Last download and Comment. Column
 * keeps one handler per column in a static array. The array index is both the column index given
 * to GetColumnInfo and the property id given to GetItemData. GetItemData accepts only this class's
 * own format id and the .pen extension. It loads the file's information through a shared
 * serializer and hands the document to the handler, which writes the value into the caller's
 * VARIANT. The last loaded document is cached by path, so repeated requests for one file load it
 * once.
 */
using System;
using System.Runtime.InteropServices;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>
	/// HRESULT values returned to the shell: S_FALSE means the index or item is not handled, E_FAIL
	/// reports an exception in GetColumnInfo.
	/// </summary>
	internal sealed class HRESULT
	{
		public const int S_OK		= 0;
		public const int S_FALSE	= 1;
		public const int E_FAIL		= unchecked((int)0x80004005);
	}

	internal partial class InitColumnData
	{
		public InitColumnData()
		{
		}

		/// <summary>
		/// The base handler leaves the VARIANT untouched; each subclass overrides this to write one
		/// document property into it.
		/// </summary>
		unsafe public virtual void InitItemData(IDocument document, tagVARIANT *pvarData)
		{
		}
	}

	internal partial class InitColumnDataTo : InitColumnData
	{
		public InitColumnDataTo(): base()
		{
		}

		unsafe public override void InitItemData(IDocument document, tagVARIANT *pvarData)
		{
			Marshal.GetNativeVariantForObject(document.LssProperties.To, new IntPtr(pvarData));
		}

		static string Title       { get { return Resources.Manager.GetString("ColumnToTitle"); }}
		static string Description { get { return Resources.Manager.GetString("ColumnToDescription"); }}
	}

	internal partial class InitColumnDataSubject : InitColumnData
	{
		public InitColumnDataSubject(): base()
		{
		}

		unsafe public override void InitItemData(IDocument document, tagVARIANT *pvarData)
		{
			Marshal.GetNativeVariantForObject(document.LssProperties.Subject, new IntPtr(pvarData));
		}

		static string Title       { get { return Resources.Manager.GetString("ColumnSubjectTitle"); }}
		static string Description { get { return Resources.Manager.GetString("ColumnSubjectDescription"); }}
	}


	internal partial class InitColumnDataLastDownload : InitColumnData
	{
		public InitColumnDataLastDownload(): base()
		{
		}

		unsafe public override void InitItemData(IDocument document, tagVARIANT *pvarData)
		{
			// DateTime.MinValue marks a document with no download, and the column then shows an
			// empty string instead of a formatted minimum date. Any other value is formatted with
			// the current culture's general date pattern.
			DateTime lastDownloaded = document.History.LastDownloaded;
			if (lastDownloaded != DateTime.MinValue)
			{
				Marshal.GetNativeVariantForObject(lastDownloaded.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo), new IntPtr(pvarData));
			}
			else
			{
				Marshal.GetNativeVariantForObject(string.Empty, new IntPtr(pvarData));
			}
		}

		static string Title       { get { return Resources.Manager.GetString("ColumnLastDownloadTitle"); }}
		static string Description { get { return Resources.Manager.GetString("ColumnLastDownloadDescription"); }}
	}

	internal partial class InitColumnDataComment : InitColumnData
	{
		public InitColumnDataComment(): base()
		{
		}

		unsafe public override void InitItemData(IDocument document, tagVARIANT *pvarData)
		{
			Marshal.GetNativeVariantForObject(document.Properties.Comment, new IntPtr(pvarData));
		}

		static string Title       { get { return Resources.Manager.GetString("ColumnCommentTitle"); }}
		static string Description { get { return Resources.Manager.GetString("ColumnCommentDescription"); }}
	}

	[Guid("590F6931-DEC5-48eb-9D12-DC367ACD0C16")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Column : gcIColumnProvider
	{
		/// <summary>
		/// Path and document from the previous GetItemData call; a later call for the same path,
		/// compared case-insensitively, reuses the document instead of loading it again.
		/// </summary>
		private string							m_lastFileName;
		private IDocument						m_lastDocument;

		static		InitColumnData[]			m_columns;
		static		IDocumentSerialization		m_serializer;

		static Column()
		{
			// The array length bounds both GetColumnInfo and GetItemData, so it must match the
			// number of handlers assigned below, in column order.
			m_columns		= new InitColumnData[4];
			m_serializer	= DocumentSerializerFactory.Create();

			m_columns[0] = new InitColumnDataTo();
			m_columns[1] = new InitColumnDataSubject();
			m_columns[2] = new InitColumnDataLastDownload();
			m_columns[3] = new InitColumnDataComment();
		}
	
		public Column()
		{
			m_lastFileName = string.Empty;
			m_lastDocument = null;
		}

		unsafe public virtual int Initialize(SHCOLUMNINIT *psci)
		{
			return HRESULT.S_OK;
		}

		unsafe public virtual int GetColumnInfo(UInt32 dwIndex, SHCOLUMNINFO* psci)
		{
			try
			{
				// S_FALSE past the last index tells the caller there are no more columns.
				if(dwIndex >= m_columns.Length)
				{
					return HRESULT.S_FALSE;
				}

				m_columns[dwIndex].InitColumnInfo(psci);
				return HRESULT.S_OK;
			}
			catch (System.Exception)
			{

			}
			return HRESULT.E_FAIL;
		}

		unsafe public virtual int GetItemData(__MIDL___MIDL_itf_shobjidl_0201_0002* pscid, SHCOLUMNDATA* pscd, tagVARIANT* pvarData)
		{
			try
			{

				byte[] guid = new byte[16];
				guid.Initialize();

				SHCOLUMNDATA *norm;
				Marshal.Copy(new IntPtr(pscid), guid, 0, 16);

				// The first 16 bytes of the column id are its format GUID; only ids carrying this
				// class's Guid attribute value are served.
				if(new Guid(guid) != typeof(Column).GUID)
				{
					return HRESULT.S_FALSE;
				}

				// The compare ignores case, so ".PEN" also matches.
				if(string.Compare(new string(pscd->pwszExt), ".pen", true) != 0)
				{
					return HRESULT.S_FALSE;
				}

				// The column number follows the format id. The unsigned cast makes negative
				// values fail this check too.
				if((UInt32)(*(int*)&pscid->pid) >= m_columns.Length)
				{
					return HRESULT.S_FALSE;
				}

				// The inline full-path buffer (fields, not 32-bit offsets, so 64-bit reads right).
				norm = (SHCOLUMNDATA*)pscd->wszFile;

				if(string.Compare(new string((char *)norm), m_lastFileName, true) != 0)
				{ 
					string fileName = new string((char *)norm);
					// The name is stored only after Load returns, so a failed load leaves the
					// previous path and document paired and the next call tries again.
					m_lastDocument = m_serializer.Load(fileName, ModelType.InformationOnly);
					m_lastFileName = fileName;
				}

				m_columns[*(int*)&pscid->pid].InitItemData(m_lastDocument, pvarData);

				return HRESULT.S_OK;
			}
			catch (System.Exception)
			{

			}

			// Unlike GetColumnInfo, any exception here yields S_FALSE, so the item is reported as
			// not handled rather than E_FAIL.
			return HRESULT.S_FALSE;
		}
	}
}
