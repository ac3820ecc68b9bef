using Fixedpoint;

namespace Bravetec.Voxels
{
    /** Stores a traced contour of a voxel area */
    public struct VoxelContour
    {
        /** Number of vertices. */
        public int nverts;

        /** Vertices.  [Form: (x, y, z, unused) per vert]. */
        public int[] verts;

        /** Raw vertices as they look directly out of the voxelization process. */
        public int[] rverts;

        /// <summary>Region which this contour encloses</summary>
        public int reg;

        /// <summary>Area/tag of the contour</summary>
        public int area;
    }
}
