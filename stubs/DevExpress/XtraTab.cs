// Stand-in for DevExpress XtraTab, built on Windows Forms TabControl/TabPage.
// TabPages lists every page; pages with PageVisible = false are taken off the TabControl's strip but kept in order.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Left }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        internal XtraTabControl TabControl;

        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (TabControl != null) TabControl.ShowPage(this);
            }
        }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage page in pages) Add(page); }

        protected override void InsertItem(int index, XtraTabPage page)
        {
            base.InsertItem(index, page);
            page.TabControl = owner;
            owner.ShowPage(page);
        }

        protected override void SetItem(int index, XtraTabPage page)
        {
            RemoveItem(index);
            InsertItem(index, page);
        }

        protected override void RemoveItem(int index)
        {
            XtraTabPage page = this[index];
            base.RemoveItem(index);
            page.TabControl = null;
            owner.ShowPage(page);
        }

        protected override void ClearItems()
        {
            XtraTabPage[] pages = new XtraTabPage[Count];
            CopyTo(pages, 0);
            base.ClearItems();
            foreach (XtraTabPage page in pages) { page.TabControl = null; owner.ShowPage(page); }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection pages;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private TabHeaderLocation headerLocation;
        private XtraTabPage wanted;

        public XtraTabControl()
        {
            pages = new XtraTabPageCollection(this);
            ShowToolTips = true;
            // Mono sizes the strip by the first page's caption: an empty one would squeeze every header.
            ItemSize = new Size(0, Font.Height + 7);
        }

        /// <summary>All pages, hidden ones included.</summary>
        public new XtraTabPageCollection TabPages { get { return pages; } }

        /// <summary>Settings for the control's own background (DevExpress takes header fonts from AppearancePage, so
        /// nothing here is passed on to the pages: a WinForms font set here would be inherited by every page's controls).</summary>
        public new AppearanceObject Appearance { get { return appearance; } }

        public BorderStyles BorderStyle { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                wanted = value;
                if (value != null && base.TabPages.Contains(value)) SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get { return pages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < pages.Count) SelectedTabPage = pages[value]; }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                Alignment = value == TabHeaderLocation.Left ? TabAlignment.Left : TabAlignment.Top;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Puts the page on the strip (in its TabPages order) when it belongs here and is visible, else takes it off.</summary>
        internal void ShowPage(XtraTabPage page)
        {
            TabControl.TabPageCollection strip = base.TabPages;
            bool show = page.TabControl == this && page.PageVisible;
            if (!show && strip.Contains(page)) strip.Remove(page);
            if (show && !strip.Contains(page))
            {
                int at = 0;
                foreach (XtraTabPage p in pages)
                {
                    if (p == page) break;
                    if (p.PageVisible) at++;
                }
                if (at >= strip.Count) strip.Add(page); else strip.Insert(at, page);
                if (page == wanted) SelectedTab = page;
            }
        }
    }
}
