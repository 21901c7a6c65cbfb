using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace App2
{
    class PageState
    {
        Dictionary<int, int> totalscoredtranspose = new Dictionary<int, int>();

        public int Count
        {
            get { return totalscoredtranspose.Count; }
        }
        public Dictionary<int, int> Pages
        {
            get { return totalscoredtranspose; }
            set { totalscoredtranspose = value; }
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
