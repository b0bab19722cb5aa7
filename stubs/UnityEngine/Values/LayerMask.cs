// Stand-in for Unity's LayerMask (UnityEngine): 32-bit layer bit mask and the project's fixed layer-name table.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        // Unity's built-in layers plus the layer names the game asks for (fixed numbers 8..31).
        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "EventWidget", 8 }, { "FrontUI", 9 }, { "GUI", 10 }, { "LinkPath", 11 }, { "Role", 12 }, { "Show", 13 }, { "WorldMap3D", 14 },
        };

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName) =>
            layerName != null && s_Layers.TryGetValue(layerName, out int l) ? l : -1;

        public static string LayerToName(int layer)
        {
            foreach (var kv in s_Layers) if (kv.Value == layer) return kv.Key;
            return "";
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }
}
