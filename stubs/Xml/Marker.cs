// Stand-in for the namespace xml, which the scripts name only in `using`.
namespace xml
{
    internal static class Marker { }
}
