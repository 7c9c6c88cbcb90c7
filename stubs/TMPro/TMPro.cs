// Stand-in for TextMesh Pro (TMPro): plain stand-in; files import the namespace and use nothing from it.
namespace TMPro
{
    internal static class NamespacePlaceholder { }
}
