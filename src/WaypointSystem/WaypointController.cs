using System.Collections.Generic;

namespace WaypointSystem {
    /// <summary>
    /// All waypoints of the scene (each adds itself), found by name, and cleared before each route
    /// search.
    /// </summary>
    public static class WaypointController {
        public static List<Waypoint> Nodes = new List<Waypoint>();

        /// <summary>
        /// The waypoint whose object has this name, or null.
        /// </summary>
        public static Waypoint getWaypointByName(string name) {
            for (int i = 0; i < Nodes.Count; i++)
                if (Nodes[i] != null && Nodes[i].name == name)
                    return Nodes[i];
            return null;
        }

        /// <summary>
        /// Forgets the last search: no node has been reached.
        /// </summary>
        public static void ResetAllNodes() {
            for (int i = 0; i < Nodes.Count; i++) {
                if (Nodes[i] == null) continue;
                Nodes[i].distance = float.MaxValue;
                Nodes[i].cameFrom = null;
            }
        }
    }
}
