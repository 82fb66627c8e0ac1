/*
 * Each property returns a new IEngine service type on every access, one built with
 * LocalServiceType and one with LocalServiceType1.
 */
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.Device
{
  public class ServiceTypes
  {
    public static IServiceType DeviceEngine { get { return new LocalServiceType(typeof(IEngine)); } }
    public static IServiceType DeviceEngine1 { get { return new LocalServiceType1(typeof(IEngine)); } }
  }
}
