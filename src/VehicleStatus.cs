/// <summary>
/// Vehicle states: empty and off, empty and on, AI-driven or player-driven.
/// </summary>
public enum VehicleStatus
{
    EmptyOff,
    EmptyOn,
    AI,
    Player
}
