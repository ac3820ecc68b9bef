using System;
using UnityEngine;
using Pathfinding;
using math.sqt.Extensions.mod.pathfinding;

namespace Bravetec
{

    // OnScanStatus代理
    public delegate void OnScanStatus(Progress progress);

    // OnGraphDelegate代理
    public delegate void OnGraphDelegate(NavGraph graph);

    // OnScanDelegate代理
    public delegate void OnScanDelegate(NiceAstarPath script);

    // OnPathDelegate代理
    public delegate void OnPathDelegate(Path p);

    // GetNextTargetDelegate代理
    public delegate Vector3[] GetNextTargetDelegate(Path p, Vector3 currentPosition);

    // GraphNodeDelegate代理
    public delegate void GraphNodeDelegate(GraphNode node);

    // GraphNodeDelegateCancelable代理
    public delegate bool GraphNodeDelegateCancelable(GraphNode node);

    // NodeDelegate代理
    public delegate void NodeDelegate(GraphNode node);
}
