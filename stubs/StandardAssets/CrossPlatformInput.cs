// Stand-in for the namespace UnityStandardAssets.CrossPlatformInput, which the scripts name only in `using`.
namespace UnityStandardAssets.CrossPlatformInput
{
    internal static class Marker { }
}
