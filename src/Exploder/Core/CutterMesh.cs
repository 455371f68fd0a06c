using UnityEngine;

namespace Exploder.Core
{
    /// <summary>
    /// Mesh with centroid that will be used as a target for the slice
    /// </summary>
    public struct CutterMesh
    {
        /// <summary>
        /// Reference to the mesh
        /// </summary>
        public Mesh mesh;

        /// <summary>
        /// Reference to the cutter mesh centroid
        /// </summary>
        public Vector3 centroid;

    }
}
