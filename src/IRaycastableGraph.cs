using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace Bravetec {
	
	/** Declares functions needed for raycast and graph raycast to function.
	  * \astarpro
	  */
	public interface IRaycastableGraph {
		/** Linecast method to check for obstructions in the graph. 
		  * This should work similar to http://docs.unity3d.com/Documentation/ScriptReference/Physics.Linecast.html .
		  * \returns Returns true if there is an obstruction, otherwise false*/
		bool Linecast (Vector3 start, Vector3 end);
		/// <summary>
		/// These overloads add a hint node, hit details and a caller-supplied trace list.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
		/// <summary>
		/// The return value keeps the meaning of the first overload. trace is owned by the caller.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}
}
