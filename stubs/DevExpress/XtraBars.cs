// Stand-in for DevExpress XtraBars (bar manager, bars, bar items, popup menus), built on Windows Forms:
// a Bar is a ToolStrip placed in its BarDockControl, a bar item is a ToolStripItem, a PopupMenu a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    public enum BarItemVisibility { Always, Never }

    public enum BarDockStyle { Top }

    public enum MenuDrawMode { Default, LargeImagesText }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; set; }
    }

    public class LinksInfo : NotifyingCollection<LinkPersistInfo> { }

    public class BarItemLinkCollection : NotifyingCollection<BarItem> { }

    public class BarItems : NotifyingCollection<BarItem> { }

    public abstract class BarItem : Component
    {
        private enum LinkStyle { Normal, Large, GlyphOnly }

        // the ToolStripItems showing this item (each one's Tag is this item)
        private readonly Dictionary<ToolStripItem, LinkStyle> links = new Dictionary<ToolStripItem, LinkStyle>();
        private string caption = "", hint = "";
        private Image glyph;
        private bool enabled = true, useOwnFont;
        private Font ownFont;
        private BarItemVisibility visibility;
        private BarItemPaintStyle paintStyle;
        private SuperToolTip superTip;
        private int imageIndex = -1, imageIndexDisabled = -1, largeImageIndex = -1, largeImageIndexDisabled = -1;

        public event ItemClickEventHandler ItemClick;

        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Update(); } }
        public string Hint { get { return hint; } set { hint = value ?? ""; Update(); } }
        /// <summary>
        /// The description is kept but never shown, while DevExpress shows it beneath the caption
        /// in popup menus drawn with large images and text.
        /// </summary>
        public string Description { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; Update(); } }
        public Font OwnFont { get { return ownFont; } set { ownFont = value; Update(); } }
        public bool UseOwnFont { get { return useOwnFont; } set { useOwnFont = value; Update(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Update(); } }
        public int ImageIndexDisabled { get { return imageIndexDisabled; } set { imageIndexDisabled = value; Update(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; Update(); } }
        public int LargeImageIndexDisabled { get { return largeImageIndexDisabled; } set { largeImageIndexDisabled = value; Update(); } }
        public BarManager Manager { get; set; }
        internal Ribbon.RibbonControl Ribbon { get; set; }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                if (superTip != null) superTip.Changed -= Update;
                superTip = value;
                if (superTip != null) superTip.Changed += Update;
                Update();
            }
        }

        internal virtual void OnClick()
        {
            if (!enabled) return;
            RaiseItemClick();
        }

        internal void RaiseItemClick()
        {
            ItemClickEventArgs e = new ItemClickEventArgs(this);
            object sender = (object)Manager ?? (object)Ribbon ?? this;
            if (ItemClick != null) ItemClick(sender, e);
        }

        /// <summary>Makes a new ToolStripItem showing this item; large links use the large images (ribbon pages),
        /// glyph links show only the image when there is one (ribbon quick access bar).</summary>
        internal ToolStripItem CreateLink(bool inMenu, bool large, bool glyphOnly = false)
        {
            ToolStripItem t = NewToolStripItem(inMenu);
            t.Tag = this;
            links[t] = large ? LinkStyle.Large : glyphOnly ? LinkStyle.GlyphOnly : LinkStyle.Normal;
            UpdateLink(t);
            return t;
        }

        /// <summary>Forgets a link (and the links in its drop-down) when its strip is rebuilt.</summary>
        internal static void Release(ToolStripItem t)
        {
            BarItem owner = t.Tag as BarItem;
            if (owner != null) owner.links.Remove(t);
            ToolStripDropDownItem dd = t as ToolStripDropDownItem;
            if (dd != null) ReleaseAll(dd.DropDownItems);
        }

        internal static void ReleaseAll(ToolStripItemCollection items)
        {
            ToolStripItem[] a = new ToolStripItem[items.Count];
            items.CopyTo(a, 0);
            foreach (ToolStripItem t in a) Release(t);
            items.Clear();
        }

        protected virtual ToolStripItem NewToolStripItem(bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            t.Click += delegate { OnClick(); };
            return t;
        }

        internal IEnumerable<ToolStripItem> Links { get { return links.Keys; } }

        protected void Update()
        {
            foreach (ToolStripItem t in links.Keys) UpdateLink(t);
        }

        internal Image GetImage(bool large)
        {
            if (glyph != null && !large) return glyph;
            ImageCollection images = null;
            int index = -1;
            if (Ribbon != null)
            {
                images = large ? Ribbon.LargeImages as ImageCollection : Ribbon.Images as ImageCollection;
                index = large ? (enabled || largeImageIndexDisabled < 0 ? largeImageIndex : largeImageIndexDisabled)
                              : (enabled || imageIndexDisabled < 0 ? imageIndex : imageIndexDisabled);
            }
            if (images != null && index >= 0 && index < images.Images.Count) return images.Images[index];
            if (large) return GetImage(false);
            return glyph;
        }

        protected virtual void UpdateLink(ToolStripItem t)
        {
            bool inMenu = t is ToolStripMenuItem;
            bool large = links[t] == LinkStyle.Large;
            t.Text = caption;
            t.Image = GetImage(large);
            t.Enabled = enabled;
            t.Available = visibility != BarItemVisibility.Never;
            t.ToolTipText = hint.Length > 0 ? hint : (superTip != null ? superTip.ToString() : "");
            if (useOwnFont && ownFont != null) t.Font = ownFont;
            if (large) t.ImageScaling = ToolStripItemImageScaling.None;
            if (large && !inMenu) t.TextImageRelation = TextImageRelation.ImageAboveText;
            bool glyphOnly = !inMenu && t.Image != null && (links[t] == LinkStyle.GlyphOnly || (paintStyle == BarItemPaintStyle.Standard && Ribbon == null));
            if (t.Image == null) t.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else t.DisplayStyle = glyphOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem t in new List<ToolStripItem>(links.Keys)) { Release(t); if (t.Owner != null) t.Owner.Items.Remove(t); }
            }
            base.Dispose(disposing);
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>Popup kept for the item; DevExpress shows it only for drop-down button styles.</summary>
        public PopupMenu DropDownControl { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Update();
            }
        }

        internal override void OnClick()
        {
            if (!Enabled) return;
            Checked = !Checked;
            RaiseItemClick();
        }

        protected override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            ToolStripButton b = t as ToolStripButton;
            if (b != null) b.Checked = isChecked;
            ToolStripMenuItem m = t as ToolStripMenuItem;
            if (m != null) m.Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        private StringAlignment textAlignment = StringAlignment.Near;

        public StringAlignment TextAlignment { get { return textAlignment; } set { textAlignment = value; Update(); } }

        protected override ToolStripItem NewToolStripItem(bool inMenu)
        {
            return new ToolStripLabel();
        }

        protected override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            t.TextAlign = textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                : textAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
        }
    }

    /// <summary>An item whose links open a drop-down of other items.</summary>
    public class BarSubItem : BarItem
    {
        private readonly LinksInfo linksPersistInfo = new LinksInfo();
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarSubItem()
        {
            linksPersistInfo.Changed = delegate
            {
                itemLinks.Changed = null;
                itemLinks.Clear();
                foreach (LinkPersistInfo info in linksPersistInfo) itemLinks.Add(info.Item);
                itemLinks.Changed = RefreshChildren;
                RefreshChildren();
            };
            itemLinks.Changed = RefreshChildren;
        }

        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        internal BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public void AddItem(BarItem item)
        {
            if (item.Manager == null) item.Manager = Manager;
            if (item.Ribbon == null) item.Ribbon = Ribbon;
            itemLinks.Add(item);
        }

        public void ClearLinks() { itemLinks.Clear(); }

        protected override ToolStripItem NewToolStripItem(bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            FillChildren(t);
            return t;
        }

        private void FillChildren(ToolStripDropDownItem t)
        {
            foreach (BarItem item in itemLinks) t.DropDownItems.Add(item.CreateLink(true, false));
        }

        private void RefreshChildren()
        {
            foreach (ToolStripItem t in Links)
            {
                ToolStripDropDownItem dd = (ToolStripDropDownItem)t;
                ReleaseAll(dd.DropDownItems);
                FillChildren(dd);
            }
        }
    }

    /// <summary>An item that lists strings in its drop-down; picking one sets ItemIndex and raises ItemClick.</summary>
    public class BarListItem : BarItem
    {
        private readonly NotifyingCollection<string> strings = new NotifyingCollection<string>();
        private int itemIndex = -1;

        public BarListItem() { strings.Changed = delegate { if (itemIndex >= strings.Count) itemIndex = -1; Update(); }; }

        public NotifyingCollection<string> Strings { get { return strings; } }
        public int ItemIndex { get { return itemIndex; } set { itemIndex = value; Update(); } }

        protected override ToolStripItem NewToolStripItem(bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
        }

        protected override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            ToolStripDropDownItem dd = (ToolStripDropDownItem)t;
            dd.DropDownItems.Clear();
            for (int i = 0; i < strings.Count; i++)
            {
                int index = i;
                ToolStripMenuItem m = new ToolStripMenuItem(strings[i]);
                m.Checked = i == itemIndex;
                m.Click += delegate { if (Enabled) { ItemIndex = index; RaiseItemClick(); } };
                dd.DropDownItems.Add(m);
            }
        }
    }

    /// <summary>
    /// These options are only stored, because Bar and BarManager never read them, whereas in
    /// DevExpress they change a bar's layout and customization, for example MultiLine wrapping the
    /// items and UseWholeRow stretching the bar across its row.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowDelete { get; set; }
    }

    /// <summary>A ToolStrip as tall as its tallest item (items may carry their own larger font or large images).</summary>
    internal class BarStrip : ToolStrip
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            foreach (ToolStripItem item in Items)
                if (item.Available) size.Height = Math.Max(size.Height, item.GetPreferredSize(Size.Empty).Height + Padding.Vertical + 2);
            return size;
        }
    }

    /// <summary>A tool bar: a ToolStrip holding links to the manager's items.</summary>
    public class Bar : Component
    {
        private readonly ToolStrip strip = new BarStrip();
        private readonly LinksInfo linksPersistInfo = new LinksInfo();
        private readonly BarOptions optionsBar = new BarOptions();
        private BarDockStyle dockStyle = BarDockStyle.Top;

        public Bar()
        {
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.CanOverflow = true;
            linksPersistInfo.Changed = RefreshLinks;
        }

        public string BarName { get; set; }
        /// <summary>
        /// DockCol only serves as a sort key in Arrange, and each bar still gets a row of its own,
        /// while DevExpress places bars with the same DockRow side by side in that row, ordered by
        /// DockCol.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; if (Manager != null) Manager.Arrange(); } }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public BarOptions OptionsBar { get { return optionsBar; } }
        public string Text { get { return strip.Text; } set { strip.Text = value; } }
        public BarManager Manager { get; internal set; }
        internal ToolStrip Strip { get { return strip; } }

        private void RefreshLinks()
        {
            BarItem.ReleaseAll(strip.Items);
            foreach (LinkPersistInfo info in linksPersistInfo)
            {
                if (info.Item == null) continue;
                strip.Items.Add(info.Item.CreateLink(false, false));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) strip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The strip area along one side of the form where bars dock.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; Size = Size.Empty; }

        internal void Fit()
        {
            bool vertical = Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right;
            int extent = 0;
            foreach (Control c in Controls)
                if (c.Visible) extent += vertical ? c.PreferredSize.Width : c.PreferredSize.Height;
            if (vertical) Width = extent; else Height = extent;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Fit();
        }
    }

    public class Bars : NotifyingCollection<Bar> { }

    public class BarDockControls : NotifyingCollection<BarDockControl> { }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    /// <summary>Shared settings (look and feel, bar properties) for bar managers and ribbons.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        /// <summary>
        /// The controller only holds its LookAndFeel and PropertiesBar, and BarManager keeps it in
        /// Controller without applying either, while in DevExpress a controller assigned to a bar
        /// manager or ribbon applies its look and feel to them.
        /// </summary>
        private readonly DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();
        private readonly BarManagerProperties propertiesBar = new BarManagerProperties();

        public BarAndDockingController(IContainer container) { container.Add(this); }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public BarManagerProperties PropertiesBar { get { return propertiesBar; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Owns bars and items and places each bar's ToolStrip in the top dock control.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars bars = new Bars();
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly BarItems items = new BarItems();
        private Control form;
        private int initializing;

        public BarManager(IContainer container)
        {
            container.Add(this);
            bars.Changed = delegate { foreach (Bar b in bars) b.Manager = this; Arrange(); };
            dockControls.Changed = Arrange;
            items.Changed = delegate { foreach (BarItem i in items) i.Manager = this; };
        }

        public Bars Bars { get { return bars; } }
        public BarDockControls DockControls { get { return dockControls; } }
        public BarItems Items { get { return items; } }
        public Control Form { get { return form; } set { form = value; Arrange(); } }
        public int MaxItemId { get; set; }
        public BarAndDockingController Controller { get; set; }

        public void BeginInit() { initializing++; }
        public void EndInit() { if (--initializing <= 0) { initializing = 0; Arrange(); } }

        /// <summary>Docks every bar's strip, ordered by DockRow and DockCol, into the top dock control.</summary>
        internal void Arrange()
        {
            if (initializing > 0 || form == null) return;
            System.Windows.Forms.DockStyle[] sides = { System.Windows.Forms.DockStyle.Top, System.Windows.Forms.DockStyle.Bottom,
                System.Windows.Forms.DockStyle.Left, System.Windows.Forms.DockStyle.Right };
            for (int i = 0; i < dockControls.Count && i < sides.Length; i++)
                if (dockControls[i].Dock == System.Windows.Forms.DockStyle.None) dockControls[i].Dock = sides[i];
            List<Bar> ordered = new List<Bar>(bars);
            ordered.Sort(delegate(Bar a, Bar b) { return a.DockRow != b.DockRow ? a.DockRow - b.DockRow : a.DockCol - b.DockCol; });
            // Controls docked to one side are laid out from the last one added, so add the rows in reverse.
            for (int i = ordered.Count - 1; i >= 0; i--)
            {
                Bar bar = ordered[i];
                Control host = form;
                // Every bar goes into the first dock control docked to Top, or straight onto the
                // form if there is none, whatever its DockStyle, whereas DevExpress docks each bar
                // on the side that its DockStyle names.
                foreach (BarDockControl dc in dockControls) if (dc.Dock == System.Windows.Forms.DockStyle.Top) { host = dc; break; }
                bar.Strip.Dock = System.Windows.Forms.DockStyle.Top;
                if (bar.Strip.Parent != null) bar.Strip.Parent.Controls.Remove(bar.Strip);
                host.Controls.Add(bar.Strip);
            }
            foreach (BarDockControl dc in dockControls) dc.Fit();
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public PopupMenu(IContainer container) { itemLinks.Changed = Refill; container.Add(this); }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public MenuDrawMode MenuDrawMode { get; set; }
        public string Name { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }
        internal ContextMenuStrip Menu { get { return menu; } }

        public void BeginInit() { }
        public void EndInit() { Refill(); }

        private void Refill()
        {
            BarItem.ReleaseAll(menu.Items);
            foreach (BarItem item in itemLinks)
            {
                if (item.Ribbon == null) item.Ribbon = Ribbon;
                menu.Items.Add(item.CreateLink(true, MenuDrawMode == MenuDrawMode.LargeImagesText));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Dock sides of dock panels (the project only imports this namespace).</summary>
    public enum DockingStyle { Float }
}
