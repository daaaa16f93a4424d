/// <summary>
/// An int range from start to end, set in the inspector.
/// </summary>
[System.Serializable]
public class RangeIntSerializable
{
    public int start;
    public int end;
}
