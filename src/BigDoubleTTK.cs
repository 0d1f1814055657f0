/// <summary>
/// A mutable number for coins and stats, kept in a double.
/// </summary>
public class BigDoubleTTK
{
    /// <summary>
    /// The amount itself, read and changed in place by every method below.
    /// </summary>
    public double value;

    public BigDoubleTTK(double value) {
        this.value = value;
    }

    public void set(BigDoubleTTK b) {
        value = b.value;
    }

    /// <summary>
    /// Rounds toward negative infinity: 2.7 becomes 2, and -2.3 becomes -3.
    /// </summary>
    public void floor() {
        value = System.Math.Floor(value);
    }

    /// <summary>
    /// No lower bound: 5 minus 8 leaves -3.
    /// </summary>
    public void mainasu(BigDoubleTTK b) {
        value -= b.value;
    }

    public void kakeru(double d) {
        value *= d;
    }

    /// <summary>
    /// Compares values only. Both operands must be non-null, since the values are read directly.
    /// </summary>
    public static bool operator ==(BigDoubleTTK a, BigDoubleTTK b) {
        return a.value == b.value;
    }

    public static bool operator !=(BigDoubleTTK a, BigDoubleTTK b) {
        return a.value != b.value;
    }

    public static bool operator >=(BigDoubleTTK a, BigDoubleTTK b) {
        return a.value >= b.value;
    }

    public static bool operator <=(BigDoubleTTK a, BigDoubleTTK b) {
        return a.value <= b.value;
    }

    /// <summary>
    /// Matches ==, and GetHashCode below hashes the same value, so equal numbers hash equally.
    /// </summary>
    public override bool Equals(object o) {
        return o is BigDoubleTTK && ((BigDoubleTTK)o).value == value;
    }

    public override int GetHashCode() {
        return value.GetHashCode();
    }
}
