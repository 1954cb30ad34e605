/*
 * Dictionary filled from an array of key/value pairs in order; a null or empty array gives an
 * empty map, and a repeated key makes Add throw.
 */
using System.Collections.Generic;

namespace drameNia.Utils
{
    /// <summary>
    /// Mapping construction from a list.
    /// </summary>
    public class Mapping<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>
    {
        public Mapping(KeyValuePair<Tkey, Tvalue>[] mappingTable)
        {
            if (mappingTable != null && mappingTable.Length > 0)
            {
                foreach (var kv in mappingTable)
                {
                    this.Add(kv.Key, kv.Value);
                }
            }
        }
    }
}
