/*
 * Three-state enum with explicit integer values 0, 1 and 2.
 */
using System.Windows.Forms;

//
//   不显示下次再显示 判断参数
//
namespace Calbelia.Pen.Ink.Download
{
   public enum HideMsgStatus
   {
      /// <summary>
      /// Zero, so unset fields and default(HideMsgStatus) yield None.
      /// </summary>
      None = 0,
      Some = 1,
      All = 2
   }
}
