/*
 * Calls a handler until it returns a value, sleeping delay ms after each failure and rethrowing
 * the last exception once the total sleep time reaches timeout. A FatalException is rethrown at
 * once. Only sleep time counts toward the timeout, not time spent inside the handler. With timeout
 * 1000 and delay 300, the fourth failure brings the total to 1200 and rethrows.
 */
using System;
using System.Threading;
using Calbelia.Diagnostics.Log;

namespace Calbelia {
   public class Retry {
      public Retry() {
      }
      
      public object Process(int timeout, int delay, Delegates.GenericQuery handler, params object[] args) {
         int waitedInMs = 0;
         
         while( true ) {
            try {
               return handler(args);
            } catch ( FatalException fe ) {
               Log.Verbose("Uncoverable error {0}", fe.Message);
               // A bare throw rethrows with the original stack trace.
               throw;
            } catch ( Exception e ) {
               Log.Verbose("Retry {0}/{1} {2}", waitedInMs, delay, e.Message);     
               Thread.Sleep(delay);
               waitedInMs += delay;
               if( waitedInMs >= timeout ) {
                  throw;
               }
            }
         }
      }
      
      [NonSerialized()] static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
   }
}
