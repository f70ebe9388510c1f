// Stand-in for Control Freak 2's input (ControlFreak2.CF2Input): the touch sticks' axes, which the host sets.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) { return name != null && axes.TryGetValue(name, out var v) ? v : 0; }

        /// <summary>Not part of the package: what a touch stick does when the player moves it.</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}
