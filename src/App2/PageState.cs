/*
 * Holds paging values: a dictionary from int keys to int values, a page index and a page size,
 * with no checks on any of them.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace App2
{
    class PageState
    {
        Dictionary<int, int> pages = new Dictionary<int, int>();

        public int Count
        {
            get { return pages.Count; }
        }
        public Dictionary<int, int> Pages
        {
            get { return pages; }
            // Replacing the dictionary changes what Count reports.
            set { pages = value; }
        }
        public int PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; }
        }
        int pageIndex;


        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        int pageSize;
    }
}
