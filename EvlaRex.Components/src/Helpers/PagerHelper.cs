/*
 * Keeps an ordered list of pages and a current position that is -1 exactly while the list is empty
 * and otherwise lies in 0..Count-1. Adding the first page selects it, and inserts and removals
 * shift the position so it stays on the same page where they can. The Go methods clamp their
 * target into range and return the new current page, or null when there are no pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaRex.Components.Helpers
{
	public class PagerHelper<T> where T : class
	{
		private int _currentIndex = -1;

		private readonly List<T> _pages = new List<T>();

		public IEnumerable<T> Pages {
			get { return _pages; }
		}

		public int CurrentIndex {
			get { return _currentIndex; }
		}

		public T CurrentPage {
			get {
				return _currentIndex < 0 ? default(T) : _pages[_currentIndex];
			}
		}

		public bool CanGoNext {
			get {
				return _currentIndex >= 0 && _currentIndex < _pages.Count-1;
			}
		}

		public bool CanGoPrevious {
			get {
				return _currentIndex >= 1;
			}
		}

		public int Count {
			get {
				return _pages.Count;
			}
		}

		public PagerHelper() {}

		public PagerHelper(IEnumerable<T> pages) {
			AddRangeOfPages(pages);
		}

		public void AddPage(T page) {
			_pages.Add(page);
			// Only the first page moves the position from -1 to 0; later adds leave it alone.
			if(_pages.Count == 1) {
				GoFirst();
			}
		}

		public void AddRangeOfPages(IEnumerable<T> pages) {
			// Emptiness is tested before AddRange, so a range added to an empty pager selects its
			// first item, while an empty range leaves the position at -1.
			var first = _pages.Count == 0;
			_pages.AddRange(pages);
			if(first) {
				GoFirst();
			}
		}

		public void InsertPage(int index, T page) {
			var first = _pages.Count == 0;
			_pages.Insert(index, page);
			// Inserting at or before the current index pushes the current page one slot right, and
			// the index follows it. Example: current 1, insert at 0, current becomes 2.
			if(index <= _currentIndex) {
				_currentIndex++;
			}
			if(first) {
				GoFirst();
			}
		}

		public void InsertAtLast(T page) {
			var index = _pages.Count;
			InsertPage(index, page);
		}

		public void InsertAtFirst(T page) {
			InsertPage(0, page);
		}

		public void RemovePage(T page) {
			// A page not in the list gives -1, which List.RemoveAt rejects with
			// ArgumentOutOfRangeException.
			RemovePageAt(_pages.IndexOf(page));
		}

		public void RemovePageAt(int index) {
			var eraseLast = index == Count - 1;
			var eraseCurr = index == _currentIndex;
			var eraseBefore = index < _currentIndex;

			_pages.RemoveAt(index);

			if(_pages.Count == 0) {
				_currentIndex = -1;
				return;
			}

			// Removing an earlier page, or the current page when it was last, steps the index
			// back. Removing the current page elsewhere leaves the index on the page that slid
			// into its slot. Example: A,B,C at 2; removing 2 gives 1 (B), while removing 0 gives 1
			// (still C).
			if(eraseCurr && eraseLast || eraseBefore) {
				_currentIndex--;
			}
		}

		public T GoNext() {
			if(_pages.Count == 0) {
				return default(T);
			}
			return UnsafeGoToAndReturnCurrent(_currentIndex + 1);
		}

		public T GoPrevious() {
			if(_pages.Count == 0) {
				return default(T);
			}
			return UnsafeGoToAndReturnCurrent(_currentIndex - 1);
		}

		public T GoFirst() {
			if(_pages.Count == 0) {
				return default(T);
			}
			return UnsafeGoToAndReturnCurrent(0);
		}

		public T GoLast() {
			if(_pages.Count == 0) {
				return default(T);
			}
			return UnsafeGoToAndReturnCurrent(Count - 1);
		}

		public T GoTo(int index) {
			if(_pages.Count == 0) {
				return default(T);
			}
			return UnsafeGoToAndReturnCurrent(index);
		}

		/// <summary>
		/// Se mueve a la página dada.
		/// </summary>
		/// <param name="page">Página a la que mover el actual.</param>
		/// <returns>Página a la que se ha movido</returns>
		/// <exception cref="ArgumentException">Si la página dada no pertenece a la colección</exception>
		public T GoTo(T page) {
			if(_pages.Count == 0) {
				return default(T);
			}
			var index = IndexOf(page);
			// The empty check runs first, so an absent page throws only when the pager has pages.
			if(index < 0) {
				throw new ArgumentException("Page is not in the inner collection", "page");
			}
			return UnsafeGoToAndReturnCurrent(index);
		}

		private T UnsafeGoToAndReturnCurrent(int index) {
			var page = AcotarPagina(index);
			_currentIndex = page;
			return CurrentPage;
		}

		/// <summary>
		/// Clamps into 0..Count-1: with 3 pages, -4 gives 0 and 7 gives 2. This is why GoNext on
		/// the last page returns that same page. Callers rule out an empty list first.
		/// </summary>
		private int AcotarPagina(int pagina) {
			if(pagina < 0) {
				return 0;
			}
			if(pagina >= Count - 1) {
				return Count - 1;
			}
			return pagina;
		}

		public bool Contains(T page) {
			return _pages.Contains(page);
		}

		public int IndexOf(T page) {
			return _pages.IndexOf(page);
		}

		public void EnsurePage(T page, int index) {
			if(Contains(page)) {
				return;
			}
			// Any out-of-range index appends, including the -1 from the one-argument overload. A
			// page already present is not moved.
			if(index < 0 || index >= Count) {
				AddPage(page);
				return;
			}
			InsertPage(index, page);
		}

		public void EnsurePage(T page) {
			EnsurePage(page, -1);
		}

	}
}
