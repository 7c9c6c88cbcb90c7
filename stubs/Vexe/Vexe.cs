// Stand-in for Vexe framework (Vexe.Runtime.Extensions): plain stand-in; files import the namespace and use nothing from it.
namespace Vexe.Runtime.Extensions
{
    internal static class NamespacePlaceholder { }
}
