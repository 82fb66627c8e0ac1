// PropertyBag.cs imports this namespace and uses nothing from it; no part declares it.
namespace Calbelia.Pen.Ink.Lexicons
{
}
