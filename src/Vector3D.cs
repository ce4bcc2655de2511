/// <summary>
/// Immutable three-component vector of long x, y and z values, set only by the constructor.
/// </summary>
public class Vector3D
{
    public readonly long x;

    public readonly long y;

    public readonly long z;
    public Vector3D(long x, long y, long z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
