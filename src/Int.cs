/// <summary>
/// A counter kept as an int value, readable and writable as a plain int.
/// </summary>
public struct Int
{
    private int value;

    public static implicit operator Int(int _value) { return new Int { value = _value }; }
    public static implicit operator int(Int _int) { return _int.value; }

    public override string ToString() { return value.ToString(); }
}
