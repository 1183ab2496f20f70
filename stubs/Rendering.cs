// Stand-in for the namespace UnityEngine.Rendering, which the game's scripts only name in a using.
namespace UnityEngine.Rendering
{
    internal static class Named
    {
    }
}
