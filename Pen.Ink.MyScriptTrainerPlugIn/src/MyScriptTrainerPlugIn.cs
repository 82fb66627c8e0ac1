/*
 * Exposes a plug-in action that starts an external handwriting-training program. Run picks the
 * work by action id. For the training action it prefers the MyScript trainer and falls back to the
 * MyScript Notes trainer, starting whichever is reported available first. A failed process start
 * is rewrapped as MyScriptTrainerPlugInException, which Run catches and logs to the platform
 * instead of letting it propagate, and Run then returns null.
 */
using System;
using System.Diagnostics;
using Calbelia.PlugIns;
using Calbelia.Pen.HandwritingRecognition;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Calbelia.Pen.Ink.PlugIns.MyScriptTrainer
{
    [Serializable()]
    public class MyScriptTrainerPlugInException : PlugInException
    {
        #region constructors
        public MyScriptTrainerPlugInException() : base() { }
        public MyScriptTrainerPlugInException(string message) : base(message) { }
        public MyScriptTrainerPlugInException(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor, which lets the [Serializable] exception be rebuilt from
        /// SerializationInfo.
        /// </summary>
        public MyScriptTrainerPlugInException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }

    public class PlugIn : AbstractPlugIn
	{

		#region constructors

		public PlugIn(IPlatform platform) : base(platform)
		{
		}
		
		#endregion

		#region methods

        public override void Dispose()
        {
            // doesn't allocate any resources peculiar to the PlugIn
        }

		public override object Run(IAction action, ISelection selection, object[] parameters)
		{
            try
			{
				// Unknown ids are logged as errors rather than thrown, and the selection and
				// parameters arguments are not read.
				switch (action.Id)
				{
					case "LaunchHwrTraining":
						this.LaunchHwrTraining();
                        break;
                    
					default:
						base.Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
            catch (MyScriptTrainerPlugInException ex)
            {
                base.Platform.LogMessage(true, ex.Message);
            }
            catch (System.Exception ex)
            {
                base.Platform.LogMessage(true, ex.Message);
            }

			return null;
		}

        /// <summary>
        /// When neither trainer reports itself available, no process is started and nothing is
        /// logged.
        /// </summary>
        private void LaunchHwrTraining()
        {
            // Check First MyScript trainer is installed 
            if (MyScriptConfiguration.MyScriptTrainerIsAvailable)
                StartProcess(MyScriptConfiguration.MyScriptTrainerPath);

            // then check MyScript Notes is installed 
            else if (MyScriptNotesConfiguration.MyScriptNotesTrainerIsAvailable)
                StartProcess(MyScriptNotesConfiguration.MyScriptNotesTrainerPath);
        }

        private void StartProcess(string processPath)
        {
            try
            {
                System.Diagnostics.Process.Start(processPath);
            }
            catch (System.Exception ex)
            {
                // The caught exception's message is folded into this text, so Run's log line still
                // shows the underlying reason.
                string message = string.Format("Could not open VisionObjects Training: {0}, reason {1}", processPath, ex.Message);
                throw new MyScriptTrainerPlugInException(message);
            }
         }

        #endregion
    }

}
