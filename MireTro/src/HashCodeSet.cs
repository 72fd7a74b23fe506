/*
 * Keeps lists in insertion order without duplicates. HashCodeSet compares the stored integers
 * directly, while UriSet treats two URIs as the same when their GetHashCode values match. Each Add
 * checks Contains first with a linear scan, and SetEquals ignores order and repeats.
 */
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
        /// <summary>
        /// Values only enter through Add, which checks Contains first, so no value appears twice.
        /// </summary>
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
        /// Builds a HashSet from other, so duplicates and order in other do not affect the result.
        /// For example, {3, 3, 1} equals a set holding 1 and 3.
        /// </summary>
        public bool SetEquals(IEnumerable<int> other)
        {
            return new HashSet<int>(other).SetEquals(_set);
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
            // Both sides are reduced to hash codes, the same test Contains uses to decide
            // duplicates.
            return new HashSet<int>(other.Select(u => u.GetHashCode())).SetEquals(_set.Select(u => u.GetHashCode()));
        }

        private bool Contains(System.Uri uri)
        {
            var hashcode = uri.GetHashCode();
            // Scans every stored URI and recomputes its hash, so each Add takes time linear in the
            // number of stored items.
            return _set.Any(u => u.GetHashCode() == hashcode);
        }
    }
}
