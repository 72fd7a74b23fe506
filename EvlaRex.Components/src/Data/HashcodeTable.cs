namespace EvlaRex.Components.Data
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Maps int codes to values. The join methods compare only codes and never look at the values.
    /// </summary>
    public class HashcodeTable<T>
    {
        Dictionary<int, T> _dictionary;

        public HashcodeTable()
        {
            _dictionary = new Dictionary<int, T>();
        }

        /// <summary>
        /// Counts the entries in the dictionary, one per distinct code.
        /// </summary>
        public int Count => _dictionary.Keys.Count;

        public void Clear()
        {
            _dictionary.Clear();
        }

        /// <summary>
        /// Throws ArgumentException if the code is already present, so codes stay unique.
        /// </summary>
        public void Add(int hashCode, T value)
        {
            _dictionary.Add(hashCode, value);
        }

        /// <summary>
        /// A code that is not present is ignored.
        /// </summary>
        public void Remove(int hashCode)
        {
            _dictionary.Remove(hashCode);
        }

        public void RemoveHashCodes(IEnumerable<int> hashCodes)
        {
            foreach (int hashCode in hashCodes)
            {
                _dictionary.Remove(hashCode);
            }
        }

        /// <summary>
        /// Lazy. A code not in the table throws KeyNotFoundException only when that item is
        /// enumerated.
        /// </summary>
        public IEnumerable<T> GetValues(IEnumerable<int> hashCodes)
        {
            foreach (int hashCode in hashCodes)
            {
                yield return _dictionary[hashCode];
            }
        }

        /// <summary>
        /// Yields the codes from the argument that also exist here, in the argument's order and
        /// with its duplicates. With A = {1, 2, 3} and B = {1, 4}, A.InnerJoin(B) gives {1}.
        /// </summary>
        public IEnumerable<int> InnerJoin(IEnumerable<int> hashCodes)
        {
            foreach (int hashCode in hashCodes)
            {
                if (_dictionary.ContainsKey(hashCode))
                    yield return hashCode;
            }
        }

        /// <summary>
        /// Busca cada código del parámetro en el mapa de códigos de ésta colección, 
        /// si no está lo devuelve.
        /// <para>
        /// Si las colecciones son A = {1, 2, 3} y B = {1, 4}, se devuelve C = {4} 
        /// al invocar como A.RightJoin(B).
        /// </para>
        /// </summary>
        public IEnumerable<int> RightJoin(IEnumerable<int> hashCodes)
        {
            foreach (int hashCode in hashCodes)
            {
                if (!_dictionary.ContainsKey(hashCode))
                    yield return hashCode;
            }
        }

        /// <summary>
        /// <para>
        /// Si las colecciones son A = {1, 2, 3} y B = {1, 4}, se devuelve C = {2, 3}  al invocar como A.LeftJoin(B).
        /// </para>
        /// </summary>
        public IEnumerable<int> LeftJoin(IEnumerable<int> hashCodes)
        {
            // Walks this table's keys and not the argument, so the result follows dictionary
            // order.
            foreach (int key in this._dictionary.Keys)
            {
                // The argument is enumerated again for every key, so it should be a materialized
                // collection. An empty argument yields every key.
                bool exists = hashCodes.Any(h => h == key);
                if (!exists)
                {
                    yield return key;
                }
            }
        }

        public bool Contains(int hashcode)
        {
            return _dictionary.ContainsKey(hashcode);
        }
    }
}
