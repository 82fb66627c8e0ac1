/*
 * Builds one resource stack from this assembly, pushes the brand on top of it in the static
 * constructor, and exposes the stack and its base table until Close disposes it.
 */
using System.Reflection;
using System.Windows.Forms;
using Calbelia.Resources;
using Calbelia.Pen;

namespace Calbelia.Pen.Device
{
  public class Resources
  {
    private static ResourceStack m_stack;

    static Resources()
    {
      m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);

      m_stack.Push(Calbelia.Pen.Configuration.Brand);
    }

    public static void Close()
    {
      // Only the static constructor creates the stack, so after this call it stays disposed.
      m_stack.Dispose();
    }

    public static IResourceTable Manager { get { return m_stack; } }
    public static IResourceTable Base { get { return m_stack.BaseTable; } }
  }
}
