// Stand-in for DevExpress (DevExpress.Utils appearance types, DevExpress.LookAndFeel, DevExpress.Data),
// built on Windows Forms / System.Drawing. Not the DevExpress product.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A list that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action Changed;
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Notify(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Notify(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Notify(); }
        protected override void ClearItems() { base.ClearItems(); Notify(); }
        private void Notify() { if (Changed != null) Changed(); }
    }

    /// <summary>
    /// Lacks the Near member that DevExpress's HorzAlignment has.
    /// </summary>
    public enum HorzAlignment { Default, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>
    /// This stub's TextOptions has only horizontal alignment and wrapping; DevExpress's also has
    /// VAlignment, Trimming and HotkeyPrefix.
    /// </summary>
    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private WordWrap wordWrap;
        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; OnChanged(); } }

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>Maps the horizontal alignment onto a WinForms ContentAlignment; Default keeps the fallback.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            int pos = 0, v = (int)fallback;
            while (v > 1) { v >>= 1; pos++; }
            int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : pos % 4;
            return (ContentAlignment)(1 << (pos / 4 * 4 + col));
        }

        internal TextFormatFlags ToTextFormatFlags()
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            f |= hAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : hAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            f |= wordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            return f;
        }

        internal void Assign(TextOptions source)
        {
            hAlignment = source.hAlignment; wordWrap = source.wordWrap; OnChanged();
        }
    }

    /// <summary>A set of visual settings (colours, font, image, text layout) that a control applies to itself.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private Image image;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        public event EventHandler Changed;

        public AppearanceObject()
        {
            textOptions.Changed += delegate { options.UseTextOptions = true; OnChanged(); };
        }

        /// <summary>
        /// Sets no Use flag, since this stub's AppearanceOptions has no UseBackColor; DevExpress
        /// turns on Options.UseBackColor when BackColor is set.
        /// </summary>
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; options.UseFont = value != null; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; options.UseImage = value != null; OnChanged(); } }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }
        internal bool HasFont { get { return font != null; } }

        internal void Assign(AppearanceObject source)
        {
            backColor = source.backColor; foreColor = source.foreColor; font = source.font; image = source.image;
            options.UseFont = source.options.UseFont; options.UseForeColor = source.options.UseForeColor;
            options.UseImage = source.options.UseImage;
            options.UseTextOptions = source.options.UseTextOptions;
            textOptions.Assign(source.textOptions);
            OnChanged();
        }

        /// <summary>Copies the set values onto a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (font != null) control.Font = font;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty) control.BackColor = backColor;
        }

        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings. WinForms draws its own theme, so these are kept as settings only.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel() { SkinName = "Caramel"; UseDefaultLookAndFeel = true; }

        internal static UserLookAndFeel Default { get { return defaultLookAndFeel; } }
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            SkinName = source.SkinName;
            UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    /// <summary>
    /// Only Count and None exist in this stub; DevExpress's SummaryItemType also has Sum, Min, Max,
    /// Average and Custom.
    /// </summary>
    public enum SummaryItemType { Count, None }
}
