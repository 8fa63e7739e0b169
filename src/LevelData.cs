/// <summary>
/// Stored state of one level, matched by id when DataManage updates unLock and hint.
/// </summary>
public class LevelData
{
    public int id;
    public bool unLock;
    public bool hint;

    public override string ToString()
    {
        return string.Format("Id: {0}, unLock: {1}, hint: {2}", id, unLock, hint);
    }
}
