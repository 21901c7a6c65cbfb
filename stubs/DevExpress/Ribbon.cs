// Stand-in for DevExpress XtraBars.Ribbon, built on Windows Forms: the ribbon is a control holding a header ToolStrip
// (application button, quick access items, page tabs) and a body ToolStrip with the selected page's groups' items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        internal RibbonPage Page;

        public RibbonPageGroup() { itemLinks.Changed = Changed; }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        /// <summary>
        /// Stored only: this stub never displays key tips, which DevExpress shows over the ribbon
        /// when Alt is pressed.
        /// </summary>
        public string KeyTip { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }

        private void Changed() { if (Page != null && Page.Ribbon != null) Page.Ribbon.Rebuild(); }
    }

    public class RibbonPageGroupCollection : NotifyingCollection<RibbonPageGroup> { }

    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection groups = new RibbonPageGroupCollection();
        private string text = "";
        internal RibbonControl Ribbon;

        public RibbonPage()
        {
            groups.Changed = delegate { foreach (RibbonPageGroup g in groups) g.Page = this; if (Ribbon != null) Ribbon.Rebuild(); };
        }

        public RibbonPageGroupCollection Groups { get { return groups; } }
        public string KeyTip { get; set; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; if (Ribbon != null) Ribbon.Rebuild(); } }
    }

    public class RibbonPageCollection : NotifyingCollection<RibbonPage> { }

    /// <summary>
    /// Holds no pages and draws nothing in this stub, whereas a DevExpress category groups
    /// contextual pages under a coloured caption.
    /// </summary>
    public class RibbonPageCategory : Component
    {
        public Color Color { get; set; }
        public string Name { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        internal RibbonQuickAccessToolbar(Action changed) { itemLinks.Changed = changed; }
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
    }

    /// <summary>The status bar under a ribbon form.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        /// <summary>
        /// Stored only: this status bar is a plain StatusStrip, whereas DevExpress's
        /// RibbonStatusBar is its own control drawn to match its ribbon.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>A ribbon: page tabs and the selected page's commands. When Minimized, clicking a page tab drops its commands down.</summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip header = new BarStrip();
        private readonly ToolStrip body = new BarStrip();
        private readonly ToolStripDropDownButton applicationButton = new ToolStripDropDownButton();
        private readonly ToolStripDropDown minimizedDropDown = new ToolStripDropDownMenu();
        private readonly RibbonPageCollection pages = new RibbonPageCollection();
        private readonly BarItems items = new BarItems();
        private readonly RibbonQuickAccessToolbar toolbar;
        private PopupMenu applicationMenu;
        private RibbonPage selectedPage;
        private object images, largeImages;
        private bool minimized;

        public RibbonControl()
        {
            toolbar = new RibbonQuickAccessToolbar(Rebuild);
            Dock = DockStyle.Top;
            header.GripStyle = ToolStripGripStyle.Hidden;
            body.GripStyle = ToolStripGripStyle.Hidden;
            header.Dock = DockStyle.Top;
            body.Dock = DockStyle.Top;
            applicationButton.ShowDropDownArrow = false;
            applicationButton.Text = "File";
            applicationButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Controls.Add(body);
            Controls.Add(header);
            pages.Changed = delegate { foreach (RibbonPage p in pages) p.Ribbon = this; Rebuild(); };
            items.Changed = delegate { foreach (BarItem i in items) i.Ribbon = this; Rebuild(); };
            header.SizeChanged += delegate { FitHeight(); };
            body.SizeChanged += delegate { FitHeight(); };
        }

        public PopupMenu ApplicationButtonDropDownControl
        {
            get { return applicationMenu; }
            set { applicationMenu = value; applicationButton.DropDown = value != null ? value.Menu : null; }
        }

        public string ApplicationButtonKeyTip { get; set; }
        public Bitmap ApplicationIcon
        {
            get { return applicationButton.Image as Bitmap; }
            set
            {
                applicationButton.Image = value;
                applicationButton.DisplayStyle = value != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            }
        }
        public bool AutoSizeItems { get; set; }
        public BarAndDockingController Controller { get; set; }
        public object Images { get { return images; } set { images = value; Rebuild(); } }
        public object LargeImages { get { return largeImages; } set { largeImages = value; Rebuild(); } }
        public BarItems Items { get { return items; } }
        public int MaxItemId { get; set; }
        public RibbonPageCollection Pages { get { return pages; } }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get { return toolbar; } }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set { selectedPage = value; Rebuild(); }
        }

        /// <summary>When true only the header shows; a page's commands drop down when its tab is clicked.</summary>
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; Rebuild(); }
        }

        /// <summary>Rebuilds once more when shown, so images set up after the items are picked up.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        internal void Rebuild()
        {
            header.Items.Remove(applicationButton);
            BarItem.ReleaseAll(header.Items);
            header.Items.Add(applicationButton);
            foreach (BarItem item in toolbar.ItemLinks)
            {
                header.Items.Add(item.CreateLink(false, false, true));
            }
            header.Items.Add(new ToolStripSeparator());
            if (selectedPage == null && pages.Count > 0) selectedPage = pages[0];
            foreach (RibbonPage page in pages)
            {
                RibbonPage p = page;
                ToolStripButton tab = new ToolStripButton(page.Text);
                tab.Checked = page == selectedPage;
                tab.Click += delegate { OnTabClick(p, tab); };
                header.Items.Add(tab);
            }
            BarItem.ReleaseAll(body.Items);
            if (selectedPage != null && !minimized) FillPage(body.Items, selectedPage, true);
            body.Visible = !minimized;
            FitHeight();
        }

        private void OnTabClick(RibbonPage page, ToolStripButton tab)
        {
            bool same = page == selectedPage;
            SelectedPage = page;
            if (!minimized) return;
            BarItem.ReleaseAll(minimizedDropDown.Items);
            FillPage(minimizedDropDown.Items, page, false);
            if (minimizedDropDown.Items.Count > 0 && !(same && minimizedDropDown.Visible))
                minimizedDropDown.Show(this, new Point(0, header.Height));
        }

        private static void FillPage(ToolStripItemCollection target, RibbonPage page, bool large)
        {
            foreach (RibbonPageGroup group in page.Groups)
            {
                if (target.Count > 0) target.Add(new ToolStripSeparator());
                foreach (BarItem item in group.ItemLinks) target.Add(item.CreateLink(!large, large));
            }
        }

        private void FitHeight()
        {
            int height = header.Height + (minimized ? 0 : body.Height);
            if (Height != height) Height = height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) minimizedDropDown.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A form that hosts a ribbon and its status bar.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Plain properties in this stub: setting Ribbon does not merge the ribbon into the form's
        /// title bar, as DevExpress's RibbonForm does.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public bool AutoHideRibbon { get; set; }
    }
}
