/*
 * Sizes and centres a BoxCollider to the axis-aligned bounds of a mesh's vertex coordinates, found
 * by scanning every vertex for the minimum and maximum on each axis.
 */
using UnityEngine;

public static class MeshExtension
{
    public static void ConfigureBoxColliderToContain(this Mesh mesh, BoxCollider boxCollider)
    {
        Vector3[] verts = mesh.vertices;

        // A mesh with no vertices leaves the collider unchanged.
        if (verts.Length > 0)
        {
            // Starting from the first vertex instead of zero keeps the bounds right when the mesh
            // lies wholly away from the origin.
            float minX = verts[0].x;
            float maxX = verts[0].x;
            float minY = verts[0].y;
            float maxY = verts[0].y;
            float minZ = verts[0].z;
            float maxZ = verts[0].z;

            foreach (var vert in verts)
            {
                if (vert.x < minX)
                {
                    minX = vert.x;
                }
                if (vert.x > maxX)
                {
                    maxX = vert.x;
                }
                if (vert.y < minY)
                {
                    minY = vert.y;
                }
                if (vert.y > maxY)
                {
                    maxY = vert.y;
                }
                if (vert.z < minZ)
                {
                    minZ = vert.z;
                }
                if (vert.z > maxZ)
                {
                    maxZ = vert.z;
                }
            }

            boxCollider.size = new Vector3(maxX - minX, maxY - minY, maxZ - minZ);
            // The centre is the midpoint of each range; for example, x from -1 to 3 gives size 4
            // and centre 1.
            boxCollider.center = new Vector3(minX + (maxX - minX) / 2.0f, minY + (maxY - minY) / 2.0f, minZ + (maxZ - minZ) / 2.0f);
        }
    }
}
