/// <summary>
/// One hint entry read from the Tip resource; HintNode keeps the entries whose Level equals the
/// current level.
/// </summary>
public class LevelHint
{
    public int Id;
    public int Level;
    public string TipImg;
    public bool UnLock;
}
