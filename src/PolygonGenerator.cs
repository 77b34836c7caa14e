/*
 * Builds a one-unit square mesh on Start from four local XY corners and two triangles, then writes
 * it into this object's MeshFilter mesh.
 */
using UnityEngine;
using System.Collections.Generic;

public class PolygonGenerator : MonoBehaviour 
{
    private Mesh                            mesh;

    public  List<Vector3>                   newVertices = new List<Vector3>();
    public  List<int>                       newTriangles = new List<int>();
    public  List<Vector2>                   newUV = new List<Vector2>();

    private float                           tUnit = 0.25f;
    private Vector2                         tGrass = new Vector2(0, 0);
    private Vector2                         tStone = new Vector2(0, 1);

    void Start() 
    {
        mesh = GetComponent<MeshFilter>().mesh;

        // Local coordinates.
        float x = 0;
        float y = 0;
        float z = 0;

        newVertices.Add(new Vector3(x, y, z));
        newVertices.Add(new Vector3(x + 1, y, z));
        newVertices.Add(new Vector3(x + 1, y - 1, z));
        newVertices.Add(new Vector3(x, y - 1, z));

        // Corners 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left; both triangles run
        // clockwise when seen from −z, Unity's front face.
        newTriangles.Add(0);
        newTriangles.Add(1);
        newTriangles.Add(3);
        newTriangles.Add(1);
        newTriangles.Add(2);
        newTriangles.Add(3);

        // Clearing first keeps the old triangle indices from pointing past a shorter vertex array.
        mesh.Clear();
        mesh.vertices = newVertices.ToArray();
        mesh.triangles = newTriangles.ToArray();
        mesh.uv = newUV.ToArray();
        mesh.Optimize();
        // Runs after the triangles are set so the normals follow them, facing −z.
        mesh.RecalculateNormals();
    }

    void Update()
    {
    
    }
}
