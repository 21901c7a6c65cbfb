// Stand-in for DevExpress.Utils tool tips and image collections, built on Windows Forms (System.Windows.Forms.ToolTip, Image lists).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only three icon types exist here, and OnPopup shows them as the Windows Forms error, info or
    /// no icon, whereas DevExpress offers more icon types.
    /// </summary>
    public enum ToolTipIconType { None, Hand, Information }

    public abstract class BaseToolTipItem
    {
        internal SuperToolTip Owner;
        internal abstract string PlainText { get; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        private string text = "";

        /// <summary>Text of the item; DevExpress allows simple HTML tags such as &lt;b&gt;.</summary>
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; if (Owner != null) Owner.OnChanged(); }
        }

        /// <summary>
        /// The indent is only stored and the plain-text output ignores it, whereas DevExpress
        /// indents the item's text by this amount.
        /// </summary>
        public int LeftIndent { get; set; }

        /// <summary>
        /// Tags are removed rather than drawn, so bold or other markup is lost, unlike DevExpress,
        /// which renders such tags when HTML text is allowed.
        /// </summary>
        internal override string PlainText { get { return Regex.Replace(text, "<[^>]*>", ""); } }
    }

    /// <summary>
    /// This adds nothing to ToolTipItem, so a title prints as a plain line like any other item,
    /// while DevExpress draws a title item as a bold heading.
    /// </summary>
    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
        private readonly SuperToolTip owner;
        internal ToolTipItemCollection(SuperToolTip owner) { this.owner = owner; }
        protected override void InsertItem(int index, BaseToolTipItem item) { base.InsertItem(index, item); item.Owner = owner; owner.OnChanged(); }
        protected override void SetItem(int index, BaseToolTipItem item) { base.SetItem(index, item); item.Owner = owner; owner.OnChanged(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); owner.OnChanged(); }
        protected override void ClearItems() { foreach (BaseToolTipItem i in this) i.Owner = null; base.ClearItems(); owner.OnChanged(); }
    }

    /// <summary>A tool tip made of several items; shown as their plain text, one per line.</summary>
    public class SuperToolTip
    {
        private readonly ToolTipItemCollection items;
        internal event Action Changed;

        public SuperToolTip() { items = new ToolTipItemCollection(this); }

        public ToolTipItemCollection Items { get { return items; } }

        internal void OnChanged() { if (Changed != null) Changed(); }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BaseToolTipItem i in items)
            {
                if (sb.Length > 0) sb.Append(Environment.NewLine);
                sb.Append(i.PlainText);
            }
            return sb.ToString();
        }
    }

    /// <summary>Gives controls tool tips through one Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, SuperToolTip> superTips = new Dictionary<Control, SuperToolTip>();
        private readonly Dictionary<Control, ToolTipIconType> icons = new Dictionary<Control, ToolTipIconType>();

        public ToolTipController(IContainer container) { toolTip.Popup += OnPopup; container.Add(this); }

        public void SetToolTip(Control control, string text)
        {
            texts[control] = text ?? "";
            Apply(control);
        }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            if (superTip == null) superTips.Remove(control); else superTips[control] = superTip;
            Apply(control);
        }

        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            icons[control] = type;
        }

        private string GetToolTip(Control control)
        {
            string text;
            return texts.TryGetValue(control, out text) ? text : "";
        }

        private void Apply(Control control)
        {
            SuperToolTip super;
            string text = superTips.TryGetValue(control, out super) ? super.ToString() : GetToolTip(control);
            toolTip.SetToolTip(control, text.Length > 0 ? text : null);
        }

        private void OnPopup(object sender, PopupEventArgs e)
        {
            ToolTipIconType type;
            if (e.AssociatedControl == null || !icons.TryGetValue(e.AssociatedControl, out type)) type = ToolTipIconType.None;
            switch (type)
            {
                case ToolTipIconType.Hand: toolTip.ToolTipIcon = ToolTipIcon.Error; break;
                case ToolTipIconType.None: toolTip.ToolTipIcon = ToolTipIcon.None; break;
                default: toolTip.ToolTipIcon = ToolTipIcon.Info; break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Serialized image list as stored in a form's resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly List<Image> images = new List<Image>();
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(IEnumerable<Image> images) { this.images.AddRange(images); }
        public List<Image> Images { get { return images; } }
    }

    /// <summary>An indexed list of images (bar and ribbon items pick theirs by ImageIndex).</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly List<Image> images = new List<Image>();

        public ImageCollection(IContainer container) { ImageSize = new Size(16, 16); container.Add(this); }

        public List<Image> Images { get { return images; } }
        public Size ImageSize { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(images); }
            set { images.Clear(); if (value != null) images.AddRange(value.Images); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
