/*
 * Exposes localized strings and icons for the pen settings code through static properties. The
 * static constructor builds one ResourceStack from the executing assembly and pushes the
 * configured Brand onto it. Every property then looks up a fixed key through Manager. A few
 * properties join several keyed entries into one multi-line text. Close disposes the shared stack.
 * Nothing in this class rebuilds the stack afterwards, so Close belongs at the end of the stack's
 * use.
 */
using System;

namespace Calbelia.Pen.PenSettings {

	public class Resources {
		/// <summary>
		/// The single stack shared by all members. It is assigned only in the static constructor
		/// and is never replaced.
		/// </summary>
		static Calbelia.Resources.ResourceStack m_stack;

		/// <summary>
		/// Runs once, before the first access to any member, so the stack and its brand entry exist
		/// before any lookup.
		/// </summary>
		static Resources() {
			System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			m_stack = new Calbelia.Resources.ResourceStack(currentAssembly, true);
			m_stack.Push(Calbelia.Pen.Configuration.Brand);
		}

		/// <summary>
		/// Disposes the one shared stack. The static constructor does not run again, so no later
		/// call creates a new stack.
		/// </summary>
		public static void Close() {
			m_stack.Dispose();
		}

		/// <summary>
		/// Returns the stack itself typed as IResourceTable, so the string and icon properties
		/// below look up their keys through the whole stack. Base returns only its BaseTable.
		/// </summary>
		public static Calbelia.Resources.IResourceTable Manager {
			get { return m_stack; }
		}

		public static Calbelia.Resources.IResourceTable Base {
			get { return m_stack.BaseTable; }
		}

		public static string ClearMemoryCaption {
			get { return Manager.GetString("ClearMemoryCaption"); }
		}

		public static string ClearMemory {
			get { return Manager.GetString("ClearMemory"); }
		}

		public static string ErrorCaptionRegistration {
			get { return Manager.GetString("ErrorCaptionRegistration"); }
		}

		public static string ErrorMessageRegistrationFailed {
			get { return Manager.GetString("ErrorMessageRegistrationFailed"); }
		}

		public static string PnpActivationNotSupported {
			get { return Manager.GetString("PnpActivationNotSupported"); }
		}

    /// <summary>
    /// Joins two entries with Environment.NewLine, giving one line break between them. For example,
    /// entries "A" and "B" give "A", a newline, then "B".
    /// </summary>
    public static string ConnectionToEplsFailed
		{
			get
			{
        return String.Join(Environment.NewLine, new string[] {
          Manager.GetString("ConnectionToEplsFailed"),
          Manager.GetString("ConnectionToEplsFailed2")});
			}
		}

    /// <summary>
    /// Joins four entries in key order with Environment.NewLine. The result has three line breaks
    /// and no trailing newline.
    /// </summary>
    public static string SavePenInformationSelection
    {
      get
      {
        return String.Join(Environment.NewLine, new string[] {
          Manager.GetString("SavePenInformationSelection"),
          Manager.GetString("SavePenInformationSelection2"),
          Manager.GetString("SavePenInformationSelection3"),
          Manager.GetString("SavePenInformationSelection4")});
      }
    }

		public static string SavePenInformationCaption {
			get { return Manager.GetString("SavePenInformationCaption"); }
		}

		public static string PenAlreadyRegistred {
			get { return Manager.GetString("PenAlreadyRegistred"); }
		}

		public static string PenNotRegistred {
			get { return Manager.GetString("PenNotRegistred"); }
		}

		public static string ErrorMessagePasskeyEmpty {
			get { return Manager.GetString("ErrorMessagePasskeyEmpty"); }
		}

		public static string ErrorMessageInvalidCharaterFound {
			get { return Manager.GetString("ErrorMessageInvalidCharaterFound"); }
		}

		public static string ErrorMessagePenNotAvailable {
			get { return Manager.GetString("ErrorMessagePenNotAvailable"); }
		}

		public static string ErrorCaptionSetClock {
			get { return Manager.GetString("ErrorCaptionSetClock"); }
		}

		public static string InfoCaptionRegistration {
			get { return Manager.GetString("InfoCaptionRegistration"); }
		}

		public static string InfoMessageRegistrationSucceeded {
			get { return Manager.GetString("InfoMessageRegistrationSucceeded"); }
		}

		/// <summary>
		/// Icons are looked up by file name through the same Manager as the strings.
		/// </summary>
		public static System.Drawing.Icon InfoIcon {
			get { return Manager.GetIcon("Info.ico"); }
		}

		public static System.Drawing.Icon ControlPanelIcon {
			get { return Manager.GetIcon("control_panel.ico"); }
		}

		public static string UrlSyntaxNotOkText {
			get { return Manager.GetString("UrlSyntaxNotOkText"); }
		}

		public static string UrlSyntaxNotOkCaption {
			get { return Manager.GetString("UrlSyntaxNotOkCaption"); }
		}

		public static string EplsInfoNotFound {
			get { return Manager.GetString("EplsInfoNotFound"); }
		}

		public static string PenActivationInformation {
			get { return Manager.GetString("PenActivationInformation"); }
		}

		public static string EplsName {
			get { return Manager.GetString("EplsName"); }
		}

		public static string EplsId {
			get { return Manager.GetString("EplsId"); }
		}

		public static string EplsVersion {
			get { return Manager.GetString("EplsVersion"); }
		}

		public static string EplsUrl {
			get { return Manager.GetString("EplsUrl"); }
		}

    public static string UserAuthenticationNeeded
    {
      get { return Manager.GetString("UserAuthenticationNeeded"); }
    }

    public static string UserAuthenticationNeededCaption
    {
      get { return Manager.GetString("UserAuthenticationNeededCaption"); }
    }

  }
}
