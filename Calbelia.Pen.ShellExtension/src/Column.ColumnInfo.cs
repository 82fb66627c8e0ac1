/*
 * Fills the SHCOLUMNINFO the shell asks for, one column per subclass. Each override passes its own
 * property id, 0 to 3, with its title and description to a shared helper. The helper sets the
 * format id from Column's GUID, marks the column as a slow, left-aligned string, and copies the
 * texts into the fixed char buffers, truncating them.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
	internal partial class InitColumnData
	{
		private const ushort VT_BSTR = 8;
		private const uint LVCFMT_LEFT = 0;
		private const uint SHCOLSTATE_TYPE_STR = 0x1;
		private const uint SHCOLSTATE_SLOW = 0x20;
		private const uint DefaultWidth = 25;

		/// <summary>
		/// Describes the column to the shell; each column fills it with its number, title and
		/// description.
		/// </summary>
		unsafe public virtual void InitColumnInfo(SHCOLUMNINFO *psci)
		{
		}

		/// <summary>
		/// A text column of this provider (format id = Column's GUID), read from the file, so slow.
		/// </summary>
		unsafe protected static void InitColumnInfo(SHCOLUMNINFO *psci, uint pid, string title, string description)
		{
			// All four columns share this format id and differ only in scid.pid.
			Marshal.Copy(typeof(Column).GUID.ToByteArray(), 0, new IntPtr(&psci->scid.fmtid), 16);
			psci->scid.pid = pid;
			psci->vt = VT_BSTR;
			psci->fmt = LVCFMT_LEFT;
			psci->cChars = DefaultWidth;
			psci->csFlags = SHCOLSTATE_TYPE_STR | SHCOLSTATE_SLOW;
			Copy(title, psci->wszTitle, 80);
			Copy(description, psci->wszDescription, 128);
		}

		unsafe private static void Copy(string text, char *buffer, int size)
		{
			// At most size - 1 characters are copied and a terminator always follows: a
			// 100-character title with size 80 keeps its first 79 characters, and buffer[79] gets
			// '\0'. text must not be null.
			int length = Math.Min(text.Length, size - 1);
			for (int i = 0; i < length; i++)
			{
				buffer[i] = text[i];
			}
			buffer[length] = '\0';
		}
	}

	internal partial class InitColumnDataTo
	{
		unsafe public override void InitColumnInfo(SHCOLUMNINFO *psci)
		{
			InitColumnInfo(psci, 0, Title, Description);
		}
	}

	internal partial class InitColumnDataSubject
	{
		unsafe public override void InitColumnInfo(SHCOLUMNINFO *psci)
		{
			InitColumnInfo(psci, 1, Title, Description);
		}
	}

	internal partial class InitColumnDataLastDownload
	{
		unsafe public override void InitColumnInfo(SHCOLUMNINFO *psci)
		{
			InitColumnInfo(psci, 2, Title, Description);
		}
	}

	internal partial class InitColumnDataComment
	{
		unsafe public override void InitColumnInfo(SHCOLUMNINFO *psci)
		{
			InitColumnInfo(psci, 3, Title, Description);
		}
	}
}
