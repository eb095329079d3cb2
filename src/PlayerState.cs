/// <summary>
/// Player states: playing, dead or invisible.
/// </summary>
public enum PlayerState { PLAYING, DEAD, INVISIBLE }
