/// <summary>
/// Lane choices numbered from 1: Center, Right and Left.
/// </summary>
public enum WayMove
{
    Center = 1,
    Right = 2,
    Left = 3
}
