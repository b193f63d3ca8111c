// Stand-in for the CnControls virtual joystick asset: the axes that its on-screen stick feeds.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }

        // The host's joystick: held at this value until set again.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }
}
