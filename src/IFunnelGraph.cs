using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace Bravetec {

	/** Interface for using a graph as a navmesh that allows for funnel smoothing.
	  * This is used for both recast graphs and navmesh graphs.
	  * \astarpro */
	public interface IFunnelGraph {
		/// <summary>
		/// sIndex and eIndex pick a range of path. left and right are lists supplied by the caller.
		/// </summary>
		void BuildFunnelCorridor (List<GraphNode> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);
		
		/// <summary>
		/// Takes the two side lists for the portal between n1 and n2.
		/// </summary>
		void AddPortal (GraphNode n1, GraphNode n2, List<Vector3> left, List<Vector3> right);
	}
}
