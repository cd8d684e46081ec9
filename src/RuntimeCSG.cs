/*
 * Merges the scene objects named Sphere and Cube into one new mesh object with a CSG union at
 * startup. It hides the source objects, keeps submeshes and logs the new object's name.
 */
using UnityEngine;
using MeshMakerNamespace;

public class RuntimeCSG : MonoBehaviour
{
    void Start()
    {
        CSG.EPSILON = 0.00001f;
        CSG csg = new CSG();
        csg.Brush = GameObject.Find("Sphere");
        csg.Target = GameObject.Find("Cube");
        csg.OperationType = CSG.Operation.Union;
        csg.customMaterial = new Material(Shader.Find("Standard"));
        csg.useCustomMaterial = false;
        csg.hideGameObjects = true;
        csg.keepSubmeshes = true;
        GameObject newmesh = csg.PerformCSG();
        Debug.Log(newmesh.name);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
