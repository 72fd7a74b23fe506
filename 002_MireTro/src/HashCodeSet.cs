using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MireTro
{
    /// <summary>
    /// A list of hash codes that keeps out duplicates.
    /// </summary>
    public class HashCodeSet : IEnumerable<int>
    {
        private List<int> _set = new List<int>();

        public IEnumerator<int> GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        /// <summary>
        /// Compares the XOR of all values. Different sets can give the same result, and so can
        /// duplicates in other, since pairs cancel each other out.
        /// </summary>
        public bool SetEquals(IEnumerable<int> other)
        {
            return CalcularHash(_set) == CalcularHash(other);
        }

        public bool Add(int hashCode)
        {
            if (Contains(hashCode))
            {
                return false;
            }

            _set.Add(hashCode);

            return true;
        }

        public bool Contains(int hashCode)
	    {
            return _set.Contains(hashCode);
	    }

        /// <summary>
        /// XOR ignores order; an empty set gives 0.
        /// </summary>
        private static int CalcularHash(IEnumerable<int> set)
        {
            int hash = 0;

            foreach (var item in set)
            {
                hash ^= item;
            }

            return hash;
        }
    }

    /// <summary>
    /// Two URIs count as duplicates when their hash codes match, so distinct URIs with the same
    /// hash are rejected.
    /// </summary>
    public class UriSet : IEnumerable<System.Uri>
    {
        private List<System.Uri> _set = new List<System.Uri>();

        public bool Add(System.Uri uri)
        {
            if (Contains(uri))
            {
                return false;
            }

            _set.Add(uri);

            return true;
        }

        public IEnumerator<System.Uri> GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        public bool SetEquals(IEnumerable<System.Uri> other)
        {
            return CalcularHash(_set) == CalcularHash(other);
        }

        /// <summary>
        /// Same XOR scheme as HashCodeSet, so the same collisions apply.
        /// </summary>
        private static int CalcularHash(IEnumerable<System.Uri> set)
        {
            int hash = 0;

            foreach (var item in set)
            {
                hash ^= item.GetHashCode();
            }

            return hash;
        }

        private bool Contains(System.Uri uri)
        {
            var hashcode = uri.GetHashCode();
            return _set.Any(u => u.GetHashCode() == hashcode);
        }
    }
}
