/// <summary>
/// Traffic signal states numbered 1 to 3, so the default value 0 names no member.
/// </summary>
public enum TrafficMode
{
    Go = 1,
    Wait = 2,
    Stop = 3
}
