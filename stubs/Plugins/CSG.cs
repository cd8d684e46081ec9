// Stand-in for the MeshMaker CSG plug-in: there is no mesh or renderer here, so PerformCSG makes an
// empty object named from its inputs and hides the sources when asked.
using UnityEngine;

namespace MeshMakerNamespace
{
    public class CSG
    {
        public enum Operation
        {
            Union
        }

        public static float EPSILON;
        public GameObject Brush;
        public GameObject Target;
        public Operation OperationType;
        public Material customMaterial;
        public bool useCustomMaterial;
        public bool hideGameObjects;
        public bool keepSubmeshes;

        public GameObject PerformCSG()
        {
            GameObject result = new GameObject(Target.name + " " + OperationType + " " + Brush.name);
            if (hideGameObjects)
            {
                Target.SetActive(false);
                Brush.SetActive(false);
            }
            return result;
        }
    }
}
