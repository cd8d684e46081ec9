/// <summary>
/// Stages of a player mounting, sitting on and dismounting a bike, starting at Idle = 0.
/// </summary>
public enum PlayerBikeStatus
{
    Idle,
    GettingOn,
    Sit,
    GettingOff
}
