// Stand-in for the PLUSManaged licensing library: FormMain.cs imports the namespace but uses
// nothing from it, so this empty type only makes the namespace exist.
namespace PLUSManaged
{
    internal static class NamespaceAnchor
    {
    }
}
