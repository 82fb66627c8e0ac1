/*
 * Declares a link that shows, activates and closes a form and publishes its events as an
 * IEventSender. RemoteFormEvent numbers those events 0 to 3.
 */
using System.Windows.Forms;
using Calbelia.Win32;

namespace Calbelia.Runtime.Remoting.Forms {
  internal enum RemoteFormEvent {
    Load            = 0,
    Activated       = 1,
    Closing         = 2,
    Closed          = 3,
  }
       
  public interface IRemoteFormLink : IEventSender {    
    Form Show(object[] args);
    bool Activate();
    void Close();    
    
    Form Form { 
      get; 
    }
    NativeWindowHandle FormHandle { 
      get; 
    }
  }

}
