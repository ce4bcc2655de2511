/*
 * Holds values and their expiry times in two dictionaries on the same keys; Get ignores expiry, so
 * an entry stays readable until ExpireAt removes it.
 */
using System.Collections.Generic;

/// <summary>
/// A map whose entries carry an expiry time; ExpireAt drops those due by then.
/// </summary>
public class SimpleExpiryCache<K, V>
{
    private Dictionary<K, V> values = new Dictionary<K, V>();
    private Dictionary<K, long> expiries = new Dictionary<K, long>();

    public V Get(K key, V defaultValue)
    {
        V value;
        if (values.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public void Add(K key, V value, long expiry)
    {
        // Adding an existing key replaces both its value and its expiry.
        values[key] = value;
        expiries[key] = expiry;
    }

    public void ExpireAt(long time)
    {
        // Keys are gathered first because a Dictionary cannot be changed while it is enumerated.
        List<K> expired = new List<K>();
        foreach (KeyValuePair<K, long> pair in expiries)
        {
            // An expiry equal to the time counts as due: expiry 100 goes at ExpireAt(100).
            if (pair.Value <= time)
            {
                expired.Add(pair.Key);
            }
        }
        foreach (K key in expired)
        {
            values.Remove(key);
            expiries.Remove(key);
        }
    }
}
