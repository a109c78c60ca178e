using UnityEngine;
using System.Collections.Generic;

namespace WaypointSystem {
    /// <summary>
    /// A node of the waypoint graph; neighbor lists the nodes reachable from here (one way). While
    /// WaypointAgent searches a route, distance and cameFrom hold the best route found to this node.
    /// Each node joins WaypointController.Nodes while it exists.
    /// </summary>
    public class Waypoint : MonoBehaviour {
        public List<Waypoint> neighbor = new List<Waypoint>();

        // Search state only: not saved with the scene.
        [System.NonSerialized]
        public float distance;
        [System.NonSerialized]
        public Waypoint cameFrom;

        void Awake() {
            if (!WaypointController.Nodes.Contains(this))
                WaypointController.Nodes.Add(this);
        }

        void OnDestroy() {
            WaypointController.Nodes.Remove(this);
        }
    }
}
