/// <summary>
/// A serializable pair of a level name and its hint text.
/// </summary>
[System.Serializable]
public class HintContent
{
    public string levelName;
    public string content;
}
