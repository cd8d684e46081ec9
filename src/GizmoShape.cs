/// <summary>
/// Gizmo drawing shapes: Cube = 0, the default, or Sphere = 1.
/// </summary>
public enum GizmoShape
{
    Cube,
    Sphere
}
