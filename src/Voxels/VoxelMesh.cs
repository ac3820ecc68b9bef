using Fixedpoint;
using Bravetec.Util;
using UnityEngine;
using Pathfinding;

namespace Bravetec.Voxels
{
    /** Represents a navigation mesh consisting of indivitual triangles */
    public struct VoxelMesh
    {
        /** Vertex coordinates. \see Int3 */
        public Int3[] verts;

        /** Triangles. Each element points into #verts. 
          * Every 3 elements form a triangle. Triangles are laid out clockwise */
        public int[] tris;
    }
}
