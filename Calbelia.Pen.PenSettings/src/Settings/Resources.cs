/*
 * Keeps one static resource stack, built from the executing assembly with the configured brand
 * pushed on top, and exposes it through static properties that fetch localized strings and icons
 * by fixed keys. Every property reads through that same stack via Manager, so all lookups share
 * its state, and Close disposes it for the whole process.
 */
using System;
using System.Drawing;
using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Settings
{
    /// <summary>
    /// The Resources class handles resources localization, separation and fallback
    /// into a cascaded multy-level way. 
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Shared by every property below; created once by the static constructor and disposed only
        /// by Close.
        /// </summary>
        private static ResourceStack m_stack;

        /// <summary>
        /// The runtime runs this once, before the first access to any member, so Manager never sees
        /// an unset stack.
        /// </summary>
        static Resources()
        {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
            // Pushed after construction so the configured brand sits on top of the assembly's own
            // resources.
            m_stack.Push(Configuration.Brand);
        }

        /// <summary>
        /// Closes the Resources singleton and free resources
        /// </summary>
        public static void Close()
        {
            // Disposes the single shared stack; call it only after the last lookup, since every
            // property still reads through m_stack.
            m_stack.Dispose();
        }

        #region properties

        /// <summary>
        /// Resource table of the currently running program and localization.
        /// </summary>
        public static IResourceTable Manager
        {
            get
            {
                // Hands out the stack itself as the table, so callers look up through the same
                // object the properties use.
                return m_stack;
            }
        }

        /// <summary>
        /// Base Resource table of the non-localized program.
        /// </summary>
        public static IResourceTable Base
        {
            get
            {
                // Exposes the stack's base table, whereas Manager exposes the whole stack.
                return m_stack.BaseTable;
            }
        }

        public static string ClearMemoryCaption
        {
            // Each string property fetches its entry on every read; nothing is cached in this
            // class.
            get { return Manager.GetString("ClearMemoryCaption"); }
        }

        public static string ClearMemory
        {
            get { return Manager.GetString("ClearMemory"); }
        }

        public static string ErrorCaptionRegistration
        {
            get { return Manager.GetString("ErrorCaptionRegistration"); }
        }

        public static string ErrorMessageRegistrationFailed
        {
            get { return Manager.GetString("ErrorMessageRegistrationFailed"); }
        }

        public static string PnpActivationNotSupported
        {
            get { return Manager.GetString("PnpActivationNotSupported"); }
        }

        public static string ConnectionToEplsFailed
        {
            // Two entries joined by Environment.NewLine; with entries A and B on Windows the
            // result is A\r\nB.
            get { return string.Join(Environment.NewLine, Manager.GetString("ConnectionToEplsFailed"), Manager.GetString("ConnectionToEplsFailed2")); }
        }

        public static string SavePenInformationSelection
        {
            // Four entries become four lines, separated by three Environment.NewLine breaks.
            get { return string.Join(Environment.NewLine, Manager.GetString("SavePenInformationSelection"), Manager.GetString("SavePenInformationSelection2"), Manager.GetString("SavePenInformationSelection3"), Manager.GetString("SavePenInformationSelection4")); }
        }

        public static string SavePenInformationCaption
        {
            get { return Manager.GetString("SavePenInformationCaption"); }
        }

        public static string PenAlreadyRegistred
        {
            get { return Manager.GetString("PenAlreadyRegistred"); }
        }

        public static string PenNotRegistred
        {
            get { return Manager.GetString("PenNotRegistred"); }
        }

        public static string InfoCaptionRegistration
        {
            get { return Manager.GetString("InfoCaptionRegistration"); }
        }

        public static string InfoMessageRegistrationSucceeded
        {
            get { return Manager.GetString("InfoMessageRegistrationSucceeded"); }
        }

        public static Icon InfoIcon
        {
            // Icons are looked up with a file name as the key, while strings use a key matching
            // the property name.
            get { return Manager.GetIcon("Info.ico"); }
        }

        public static Icon ControlPanelIcon
        {
            get { return Manager.GetIcon("control_panel.ico"); }
        }

        public static string UrlSyntaxNotOkText
        {
            get { return Manager.GetString("UrlSyntaxNotOkText"); }
        }

        public static string UrlSyntaxNotOkCaption
        {
            get { return Manager.GetString("UrlSyntaxNotOkCaption"); }
        }

        public static string EplsInfoNotFound
        {
            get { return Manager.GetString("EplsInfoNotFound"); }
        }

        public static string PenActivationInformation
        {
            get { return Manager.GetString("PenActivationInformation"); }
        }

        public static string EplsName
        {
            get { return Manager.GetString("EplsName"); }
        }

        public static string EplsId
        {
            get { return Manager.GetString("EplsId"); }
        }

        public static string EplsVersion
        {
            get { return Manager.GetString("EplsVersion"); }
        }

        public static string EplsUrl
        {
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

        #endregion properties
    }
}
