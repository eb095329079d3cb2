/// <summary>
/// Text colours; the order matches the white, green and red message labels.
/// </summary>
public enum FontColor { WHITE, GREEN, RED }
