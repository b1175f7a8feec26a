using System.Collections.Generic;

namespace UccAPI
{
    /// <summary>
    /// Dictionary holding a set of values per key.
    /// </summary>
    internal class MultiValueDictionary<TKey, TValue> : Dictionary<TKey, HashSet<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            HashSet<TValue> values;
            if (!TryGetValue(key, out values))
            {
                values = new HashSet<TValue>();
                base.Add(key, values);
            }
            values.Add(value);
        }
    }
}
