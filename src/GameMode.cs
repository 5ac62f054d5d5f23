/// <summary>
/// The modes LevelController switches between; Paused and Dialog both come with timeScale 0.
/// </summary>
public enum GameMode
{
    Normal,
    Tutorial,
    Paused,
    Dialog
}
