/*
 * Holds one zero-based page of a query's results, with its page index and the total page count;
 * those two values decide the previous-page and next-page flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EHRForce.Helpers {
	public class PaginatedList<T> : List<T> {

		public int PageIndex { get; private set; }
		public int TotalPages { get; private set; }

		public PaginatedList(IQueryable<T> source, int pageIndex, int pageSize) {
			PageIndex = pageIndex;
			// For example, 26 rows at 25 a page give Ceiling(1.04) = 2 pages.
			TotalPages = (int)Math.Ceiling(source.Count() / (double)pageSize);
			this.AddRange(source.Skip(pageIndex * pageSize).Take(pageSize));
		}

		public bool HasPreviousPage {
			get { return (PageIndex > 0); }
		}

		public bool HasNextPage {
			get { return (PageIndex + 1 < TotalPages); }
		}
	}
}
