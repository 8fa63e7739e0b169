/// <summary>
/// Also the prefab name under Tips/.
/// </summary>
public enum TipType
{
    SimpleTip,
    AlertTip,
}
