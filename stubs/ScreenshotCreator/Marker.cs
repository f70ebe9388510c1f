// Stand-in for the namespace DarkArtsStudios.ScreenshotCreator, which the scripts name only in `using`.
namespace DarkArtsStudios.ScreenshotCreator
{
    internal static class Marker { }
}
