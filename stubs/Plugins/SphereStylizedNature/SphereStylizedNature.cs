// Stand-in for the Sphere Stylized Nature asset: the game imports its namespace and uses nothing from it.
namespace SphereStylizedNature
{
    // A namespace reaches another assembly only through a type in it; this one keeps the game's using compiling.
    internal static class NamespaceMarker { }
}
