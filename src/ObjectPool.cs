public class ObjectPool<T>
{
}
