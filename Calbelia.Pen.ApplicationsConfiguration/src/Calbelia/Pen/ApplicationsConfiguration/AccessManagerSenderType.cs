/*
 * A serializable holder of string constants that name sender kinds; each value equals its
 * constant's name.
 */
using System;

namespace Calbelia.Pen.ApplicationsConfiguration
{
	[Serializable]
	public class AccessManagerSenderType
	{
		public const string Editor = "Editor";
		public const string Organizer = "Organizer";
		public const string TextConverter = "TextConverter";
		public const string Download = "Download";
		public const string ShellExtension = "ShellExtension";
	}
}
