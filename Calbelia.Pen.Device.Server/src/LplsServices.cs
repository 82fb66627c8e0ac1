/*
 * Turns LPLS failures into PenNotAvailableException with a readable message. The COM error code of
 * the inner exception selects a message for "not connected", for "locked", or a general "not
 * available".
 */
namespace Calbelia.Pen.Device.Server
{
using System;
using System.Runtime.InteropServices;
using Calbelia;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;


internal sealed class LplsServices 
{
   const string LplsPenNotConnectedMessage = 
      "Pen is not connected";   
   const string LplsPenLockedMessage = 
      "Pen is locked";   
   const string LplsPenNotAvailableMessage = 
      "Pen is not available";

   internal static PenNotAvailableException LplsPenNotAvailableException()
   { 
      return (new PenNotAvailableException(LplsPenNotConnectedMessage));
   } 

   internal static PenNotAvailableException LplsPenNotAvailableException(
      Exception innerException)
   { 
      // innerException must be a COMException; the as-cast yields null otherwise, and reading
      // ErrorCode then throws NullReferenceException.
      switch ((ErrorCode)(innerException as COMException).ErrorCode)
      { 
      case ErrorCode.PenNotConnect:
         return (new PenNotAvailableException(LplsPenNotConnectedMessage, innerException));
      case ErrorCode.PenLocked:
         return (new PenNotAvailableException(LplsPenLockedMessage, innerException));
      default:
         // Any code other than the two listed ones maps to the general message.
         return (new PenNotAvailableException(LplsPenNotAvailableMessage, innerException));
      }
   }
}

}
