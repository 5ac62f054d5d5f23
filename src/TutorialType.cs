/// <summary>
/// One tutorial per value; BuildLevel makes a TutorialTriggers child named after each.
/// </summary>
public enum TutorialType
{
    Walk,
    Jump,
    Fire,
    Ice,
    MeltIce
}
