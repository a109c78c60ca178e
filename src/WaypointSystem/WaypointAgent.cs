/*
 * Moves a GameObject along a graph of Waypoint nodes. Start sets its starting node to the nearest
 * node, and SetPath runs a shortest-path search from there to a target and stores the node list.
 * Update then steps toward each node in turn, turning to face its motion, and at the end rotates
 * to match the destination node before marking arrival. The search keeps its bookkeeping on the
 * shared nodes themselves.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WaypointSystem {
    public class WaypointAgent : MBehaviour {
        public float speed = 2f;													// 移動速度
        public float rotationSpeed = 3.8f;											// 轉動速度
        public float stoppingDistance = 0.2f;										// 感應距離

        /// <summary>
        /// currentWaypoint is the last node reached and is where every search begins;
        /// destinationWaypoint's rotation is matched on arrival.
        /// </summary>
        public Waypoint currentWaypoint, destinationWaypoint;

        private Waypoint nextWaypoint;
        private Waypoint[] path;
        /// <summary>
        /// After SetPath this indexes nextWaypoint itself. Each time a node is reached,
        /// nextWaypoint becomes path[pathIdx] and the index then advances.
        /// </summary>
        private int pathIdx = 0;
        /// <summary>
        /// Start sets this true, so the agent stays still until SetPath clears it.
        /// </summary>
        private bool arrived = false;
                                    //==========初始化目前節點==========//
        void Start() {
            if(currentWaypoint == null)
        {
            float closestSqDist = 0;
            float curSqDist = 0;
                // 找出距離最近的節點
                for (int i = 0; i < WaypointController.Nodes.Count; i++) {
                // closestSqDist starts at 0, so the first node is taken only through the null
                // test. After that a node wins only if strictly closer, which keeps the earlier
                // node on a tie. Squared distance gives the same order without a square root. With
                // no nodes, currentWaypoint stays null.
                if ((curSqDist = (transform.position - WaypointController.Nodes[i].transform.position).sqrMagnitude) < closestSqDist || currentWaypoint == null) {
                    currentWaypoint = WaypointController.Nodes[i];
                    closestSqDist = curSqDist;
                }
            }
        }
            arrived = true;
        }

        public bool IsMoving {
            get { return !arrived; }
        }

        //==========移動、轉彎==========//
        void Update() {
            // A zero or negative speed freezes the agent without marking it arrived.
            if (arrived || speed <= 0) return;
            
            Vector3 relativePos = nextWaypoint.transform.position - transform.position;
            float distToNextWaypoint = relativePos.magnitude;

            if(distToNextWaypoint <= stoppingDistance)
            {
                currentWaypoint = nextWaypoint;

                // With the path used up, the agent stays put and Lerps a Time.deltaTime *
                // rotationSpeed fraction toward the destination's rotation each frame. It counts
                // as arrived only within 1 degree.
                if(pathIdx >= path.Length)
                {
                    if(Quaternion.Angle(transform.rotation, destinationWaypoint.transform.rotation) > 1)
                    {
                        transform.rotation = Quaternion.Lerp(transform.rotation, destinationWaypoint.transform.rotation, Time.deltaTime * rotationSpeed);
                    }
                    else
                    {
                        arrived = true;
                    }
                    return;
                }
                // Re-measuring after advancing makes this frame's step head to the new node.
                nextWaypoint = path[pathIdx];
                pathIdx++;

                relativePos = nextWaypoint.transform.position - transform.position;
                distToNextWaypoint = relativePos.magnitude;
            }
                                    //==========依設定之速度計算==========//
            transform.position += relativePos.normalized * Mathf.Min(speed * Time.deltaTime, distToNextWaypoint);

            // The step above is capped at the remaining distance: at speed 2 and a 0.02 s frame it
            // moves 0.04, or only 0.03 if the node is 0.03 away. This check keeps LookRotation off
            // a zero vector.
            if(distToNextWaypoint > 0)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(relativePos), Time.deltaTime * rotationSpeed);
            }
        }

        public void SetPath(string target) {
            SetPath(WaypointController.getWaypointByName(target));
        }

        public void SetPath(Waypoint target) {
            path = GetPath(target);
            // With no route found, arrived, pathIdx, nextWaypoint and destinationWaypoint keep
            // their old values.
            if (path == null) return;

            pathIdx = 0;
            // path[0] is the current node. If the agent is already heading for path[1], starting
            // there stops it turning back to the node it just left.
            if (!arrived && path.Length > 1 && path[1] == nextWaypoint)
                pathIdx = 1;
            arrived = false;
            destinationWaypoint = target;
            nextWaypoint = path[pathIdx];
        }
                                    //==========尋找起點到終點的路徑記錄==========//
        Waypoint[] GetPath(Waypoint target) {
            //  如果終點等於起點 直接return此點位置為原地踏步
            if (target == currentWaypoint) 
                return new Waypoint[] { target };
            //  候選路徑的距離
            float candidateDist;
            //  目前節點
            Waypoint curWaypoint = currentWaypoint;

            // Distance and predecessor live on the shared nodes, and a null cameFrom marks a node
            // as unvisited, so the graph is reset and the start seeded first.
            WaypointController.ResetAllNodes();
            currentWaypoint.distance = 0;
            currentWaypoint.cameFrom = null;

            List<Waypoint> open = new List<Waypoint>();
            List<Waypoint> closed = new List<Waypoint>();
            //  開始從目前節點往周圍尋找最近的一路徑
            do {
                for (int i = 0; i < curWaypoint.neighbor.Count; i++) {
                    if (curWaypoint.neighbor[i] != null) {
                        //  檢查相鄰點是否未被走到過
                        if (curWaypoint.neighbor[i].cameFrom == null) {
                            //  將前一個節點記錄起來
                            curWaypoint.neighbor[i].cameFrom = curWaypoint;
                            //  計算其距離並記錄
                            curWaypoint.neighbor[i].distance = curWaypoint.distance + (curWaypoint.neighbor[i].transform.position - curWaypoint.transform.position).magnitude;
                        }
                        //  檢查相鄰點是否已走過並比較最短路徑
                        else if ((candidateDist = curWaypoint.distance + (curWaypoint.neighbor[i].transform.position - curWaypoint.transform.position).magnitude) < curWaypoint.neighbor[i].distance) {
                            //  將最短路徑的節點記錄
                            curWaypoint.neighbor[i].cameFrom = curWaypoint;
                            curWaypoint.neighbor[i].distance = candidateDist;
                        }
                        //  排除封閉列表以及開放列表已有的節點
                        if (!open.Contains(curWaypoint.neighbor[i]) && !closed.Contains(curWaypoint.neighbor[i]))
                            open.Add(curWaypoint.neighbor[i]);
                    }
                }
                //  檢查列表路徑是否走到終點
                if (curWaypoint == target)
                    break;
                //  把目前節點加入封閉列表並從開放列表移除
                closed.Add(curWaypoint);
                open.Remove(curWaypoint);
                //  終止本次迭代
                curWaypoint = null;
                //  如果開放列表有值 並把起始值設為目前節點 再進行下一次迭代
                if (open.Count > 0) {
                    // The next node is the closest one in the open list, so the target is final when reached.
                    curWaypoint = open[0];
                    // A linear scan over open, so ties go to the earlier entry.
                    for (int i = 1; i < open.Count; i++)
                        if (open[i].distance < curWaypoint.distance) curWaypoint = open[i];
                    // continue jumps to the while test, which passes because curWaypoint was just
                    // set.
                    continue;
                }
                //  確認本次迭代完成
                if (target.cameFrom == null)
                    return null;
            } while (curWaypoint != null);
                                    //==========用回溯的方式尋找再把路徑記錄下來==========//
            List<Waypoint> revPath = new List<Waypoint>();
            // The search may have set the start's cameFrom, so it is cleared before the backtrack
            // so that the walk stops there. For start A, a route A-B-C collects C, B, A and
            // reverses to A, B, C.
            revPath.Add(target);
            //  把起點的cameFrom記錄為空
            currentWaypoint.cameFrom = null;
            //  回溯路徑
            for (Waypoint w = target; w.cameFrom != null; w = w.cameFrom)
                revPath.Add(w.cameFrom);
            //  把路徑反轉方向
            revPath.Reverse();
            //  回傳路徑
            return revPath.ToArray();
        }
    }
}
