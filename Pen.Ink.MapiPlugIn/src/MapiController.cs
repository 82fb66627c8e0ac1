/*
 * Creates e-mails by building a MAPI helper class at run time and calling it through reflection.
 * The helper's source is stored compressed in the plug-in resources. It is unpacked and has its
 * namespace and DLL path placeholders filled in for the chosen mail client. It is then built into
 * an in-memory assembly whose CreateEmail method is invoked for every message. Around each call,
 * the system default mail client is switched to the chosen one and later switched back. A counter
 * makes sure overlapping calls switch it only once and restore it only once.
 */
using System;
using System.Text;
using System.Threading;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;

using Calbelia;
using Calbelia.Mail;
using Calbelia.Compression.Ansi;

namespace Calbelia.Pen.Ink.PlugIns.Mapi
{
	internal class MapiController
	{
		private MapiController(IMailClient mailClient)
		{
			m_mailClient = mailClient;
			CompileMapiCode();
			m_defaultMailClient = MailHelper.DefaultClientName;
		}

		/// <summary>
		/// Each read looks up the configured MAPI client again, which can throw
		/// MapiPlugInException. The controller, and so the runtime-built helper, is rebuilt only
		/// when that client differs from the cached one. The lock on the type keeps concurrent
		/// readers from building two controllers at once.
		/// </summary>
		public static MapiController Instance
		{
			get
			{
				lock (typeof(MapiController))
				{
					IMailClient mailClient = GetMapiClient();

					if ((m_instance == null) || (m_instance.MapiClient.Equals(mailClient) == false))
					{
						m_instance = new MapiController(mailClient);
					}
				}

				return m_instance;
			}
		}

		public IMailClient MapiClient
		{
			get { return m_mailClient; }
		}

		/// <param name="to">format: name <e-mail></param>
		///	<param name="cc">format: name <e-mail></param>
		/// <param name="bcc">format: name <e-mail></param>
		/// <param name="attachments">format: full path</param>
		public void CreateEmail(IntPtr hParent, string subject, string to, string cc, string bcc, string[] attachments, string body)
		{
			// For AOL, a named mutex (which can be shared by other processes) makes each
			// CreateEmail call wait for the previous one.
			bool setAsDefaultMail = (m_mailClient.Name == "AOL");
			
			if (m_mailClient.Name == "Microsoft Outlook")
			{
				body = body.TrimStart('\n'); // blank first line hides image
				if (attachments.Length > 0)
				{
					attachments = new string[] { attachments[0] }; // only one attachment is streched, then transmited to the mailing program
				}
			}

			try
			{
				if (setAsDefaultMail)
				{
					m_createEmailMutex.WaitOne();
				}

				// The system default client is switched before the invoke and restored in the
				// finally block, so it is restored even when the invoke throws.
				SetAsDefault();
				// The argument order must match the runtime-built CreateEmail method, which takes
				// body before attachments, unlike this method's own signature. Exceptions raised
				// inside it reach the caller wrapped by reflection.
				m_createEmailMethod.Invoke(m_mapiHandler, new object[] { hParent, subject, to, cc, bcc, body, attachments });
			}
			finally
			{
				if (setAsDefaultMail)
				{
					m_createEmailMutex.ReleaseMutex();
				}

				RestoreDefault();
			}
		}

		/// <summary>
		/// Only the call that raises the counter from 0 to 1 changes the system default. Nested or
		/// overlapping calls on the same controller find the client already set.
		/// </summary>
		private void SetAsDefault()
		{
			lock (this)
			{
				int count = System.Threading.Interlocked.Increment(ref m_defaultClientCounter);

				if (count != 1)
				{
					return;
				}

				if (MailHelper.DefaultClientName != m_mailClient.Name)
				{
					try	// Should be at least the same user as the system
					{
						// The switch is best effort: if it is refused, the e-mail is still sent
						// through whatever client is currently the default.
						MailHelper.DefaultClientName = m_mailClient.Name;
					}
					catch (System.Security.SecurityException) // not on same user as system
					{
					}
				}
			}
		}

		/// <summary>
		/// Mirrors SetAsDefault: only the call that brings the counter back to 0 restores the
		/// default name captured when the controller was built.
		/// </summary>
		private void RestoreDefault()
		{
			lock (this)
			{
				int count = System.Threading.Interlocked.Decrement(ref m_defaultClientCounter);

				if (count != 0)
				{
					return;
				}

				if (MailHelper.DefaultClientName != m_defaultMailClient)
				{
					try	// Should be at least the same user as the system
					{
						MailHelper.DefaultClientName = m_defaultMailClient;
					}
					catch (System.Security.SecurityException) // not on same user as system
					{
					}
				}
			}
		}

		private void CompileMapiCode()
		{
			// Decompress MAPI CLASS Source code
			Stream stream = Resources.ExtendedMapiClassCompressedBinary;
			BinaryReader reader = new BinaryReader(stream);
			// The whole resource is read in one go, so its length must fit in an int.
			int compressedLength = (int)stream.Length;
			byte[] compressedSourceCode = reader.ReadBytes(compressedLength);

			stream.Position = 0;

			string sourceCode = String.Empty;
			// Size passed to ZLib for the unpacked source, given by reference.
			int sourceCodeLength = 100000;

			ZLib.Uncompress(compressedSourceCode, compressedLength, out sourceCode, ref sourceCodeLength);

			// After this replacement the source declares its class in MapiNamespace, which is why
			// MapiClassName must stay equal to MapiNamespace plus ".ExtendedMapi".
			sourceCode = sourceCode.Replace(NamespaceTag, MapiNamespace);
			sourceCode = sourceCode.Replace(DllNameTag, m_mailClient.DllPath);

			// The source goes to a fixed name in the temp folder because the compiler here reads
			// from a file. The file is deleted right after the build.
			string sourceFileName = Path.Combine(Path.GetTempPath(), SourceFileName);
			TextWriter writer = new StreamWriter(new FileStream(sourceFileName, FileMode.Create, FileAccess.ReadWrite));
			writer.Write(sourceCode);
			writer.Close();

			// Create Compiler
			ICodeCompiler compiler = (new CSharpCodeProvider()).CreateCompiler();
			CompilerParameters parameters = new CompilerParameters();
			// system.dll is the only assembly referenced, so the helper source can use nothing
			// outside it and mscorlib.
			parameters.ReferencedAssemblies.Add(SystemLibrary);
			parameters.GenerateExecutable = false;

			CompilerResults results = compiler.CompileAssemblyFromFile(parameters, Path.Combine(Path.GetTempPath(), SourceFileName));
			File.Delete(sourceFileName);			
		
			if (results.Errors.HasErrors)
			{
                StringBuilder builder = new StringBuilder();
                builder.Append("Error Compiling Expression: ");

                foreach (CompilerError err in results.Errors)
                {
                    builder.AppendFormat("{0}\n", err.ErrorText);
                }
                throw new MapiPlugInException("Error Compiling Expression: " + builder.ToString());

            }
			else
			{
                Assembly assembly = results.CompiledAssembly;
				// Keeps one helper object and its CreateEmail MethodInfo for the controller's
				// lifetime, so the source is built once per controller, not once per message.
				m_mapiHandler = assembly.CreateInstance(MapiClassName);
				m_createEmailMethod = m_mapiHandler.GetType().GetMethod(MethodName);
			}
		}

		/// <summary>
		/// Takes the client name from ForEmailUse. If that is empty, it uses the Id of the first
		/// application that the export preferences list for "CreateEmail". For example, an Id of
		/// "Microsoft Outlook" selects the MAPI client whose Name is exactly "Microsoft Outlook"
		/// (case-sensitive). It throws if no application is listed or no MAPI client has that name.
		/// </summary>
		private static IMailClient GetMapiClient()
		{
			IMailClient mailClient = null;
			Pen.ApplicationsConfiguration.Export.ExportConfiguration exportConfig = new Pen.ApplicationsConfiguration.Export.ExportConfiguration();
			string mailClientName = exportConfig.ForEmailUse;
			
			if (mailClientName.Length == 0)
			{
				Pen.ApplicationsConfiguration.Export.ExportPreferencesManager exportPrefMgr = new Pen.ApplicationsConfiguration.Export.ExportPreferencesManager();
				Pen.ApplicationsConfiguration.Export.ExportPreferences exportPref = exportPrefMgr.GetExportPreferences(new Pen.ApplicationsConfiguration.Export.MarketingExportPreferences(), exportPrefMgr.GetMachineConfiguration(), exportConfig, Calbelia.PlugIns.Core.Runtime.Platform.Instance.PlugInRepository);
				Pen.ApplicationsConfiguration.Export.ApplicationCollection applications = exportPref.Applications["CreateEmail"];

				if (applications.Count == 0)
				{
					throw new MapiPlugInException("There is no available e-mail client.");
				}

				Pen.ApplicationsConfiguration.Export.Application application = applications[0];

				mailClientName = application.Id;
			}

			foreach (IMailClient element in MailHelper.MapiClients)
			{
				if (element.Name == mailClientName)
				{
					mailClient = element;
					break;
				}
			}
			if (mailClient == null)
			{
				throw new MapiPlugInException(String.Format("The e-mail client '{0}' is not MAPI.", mailClientName));
			}
			return mailClient;
		}

		private const string SystemLibrary = @"system.dll";
		private const string CompressedBinarySourceFileName = "Mapi.bin";
		private const string NamespaceTag = "#NAMESPACE#";
		private const string DllNameTag = "#DLLNAME#";
		private const string SourceFileName = "ExtendedMapi.cs";
		private const string MapiNamespace = "Calbelia.Pen.Ink.PlugIns.Mapi";
		private const string MapiClassName = "Calbelia.Pen.Ink.PlugIns.Mapi.ExtendedMapi";
		private const string MethodName = "CreateEmail";

		static MapiController m_instance = null; // Singleton

		/// <summary>
		/// System default client name as it was when this controller was built; RestoreDefault puts
		/// it back.
		/// </summary>
		private string m_defaultMailClient;
		private IMailClient m_mailClient;
		private object m_mapiHandler;
		private MethodInfo m_createEmailMethod;
		/// <summary>
		/// Number of CreateEmail calls on this controller that are between SetAsDefault and
		/// RestoreDefault.
		/// </summary>
		private int m_defaultClientCounter = 0;
		private Mutex m_createEmailMutex = new Mutex(false, "AOL Create EMail Mutex {11E898F2-C8D8-4153-9E71-34A05DD22DAF}");

	}
}
