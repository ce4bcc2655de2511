public class GenericObjectPool<K, V>
{
}
