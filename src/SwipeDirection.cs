/// <summary>
/// Eight swipe directions, clockwise from Up.
/// </summary>
public enum SwipeDirection { Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft }
