// Stand-in for DevExpress.XtraEditors (forms, labels, panels, buttons and editors), built on the matching
// Windows Forms controls. Not the DevExpress product. Each editor keeps its settings in a RepositoryItem
// ("Properties") and applies them to the WinForms control it is built on.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftCenter }
    public enum SplitFixedPanel { None, Panel1 }

    internal static class EditorHelper
    {
        private static ToolTip toolTip;

        public static void SetToolTip(Control control, string text)
        {
            if (toolTip == null) toolTip = new ToolTip();
            toolTip.SetToolTip(control, string.IsNullOrEmpty(text) ? null : text);
        }

        public static BorderStyle ToBorderStyle(BorderStyles style)
        {
            return style == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
        }
    }

    public class XtraForm : Form
    {
        /// <summary>
        /// The look and feel is only held here and the form paints as a plain Windows Forms form,
        /// whereas a DevExpress XtraForm draws itself and its title bar with the skin its
        /// LookAndFeel selects.
        /// </summary>
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class XtraUserControl : UserControl
    {
        /// <summary>
        /// As with XtraForm, the look and feel is held here but not used for painting.
        /// </summary>
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LabelAutoSizeMode autoSizeMode;
        private BorderStyles borderStyle;
        private ImageAlignToText imageAlignToText;
        private SuperToolTip superTip;

        public LabelControl()
        {
            AutoSize = true;
            appearance.Changed += delegate { ApplyAppearance(); };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : EditorHelper.ToBorderStyle(value); }
        }

        public ImageAlignToText ImageAlignToText { get { return imageAlignToText; } set { imageAlignToText = value; Invalidate(); } }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; EditorHelper.SetToolTip(this, value == null ? null : value.ToString()); }
        }

        private void ApplyAppearance()
        {
            appearance.ApplyTo(this);
            Image = appearance.Image;
            TextAlign = appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            if (appearance.Image != null) ImageAlign = TextAlign;
            FitHeight();
            Invalidate();
        }

        /// <summary>Vertical auto size: keep the width, grow the height to the wrapped text.</summary>
        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            Size text = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int height = text.Height + Padding.Vertical;
            if (Height != height) Height = height;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = appearance.Image;
            if (image == null || imageAlignToText == ImageAlignToText.None) { base.OnPaint(e); return; }
            // image left of the text, centred vertically
            int y = (Height - image.Height) / 2;
            e.Graphics.DrawImage(image, 0, Math.Max(0, y), image.Width, image.Height);
            Rectangle text = new Rectangle(image.Width + 4, 0, Math.Max(0, Width - image.Width - 4), Height);
            TextFormatFlags flags = appearance.TextOptions.ToTextFormatFlags();
            if (appearance.TextOptions.WordWrap == WordWrap.Default) flags = (flags & ~TextFormatFlags.SingleLine) | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(e.Graphics, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = EditorHelper.ToBorderStyle(value); }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(true); }
    }

    /// <summary>A panel with a caption bar at the top.</summary>
    public class GroupControl : PanelControl
    {
        private readonly AppearanceObject appearanceCaption = new AppearanceObject();
        private bool showCaption = true;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            appearanceCaption.Changed += delegate { PerformLayout(); Invalidate(); };
        }

        public AppearanceObject AppearanceCaption { get { return appearanceCaption; } }

        public bool ShowCaption { get { return showCaption; } set { showCaption = value; PerformLayout(); Invalidate(); } }

        [Browsable(true)]
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        private Font CaptionFont { get { return appearanceCaption.HasFont ? appearanceCaption.Font : Font; } }

        private int CaptionHeight { get { return showCaption ? CaptionFont.Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int h = CaptionHeight;
                return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            Rectangle bar = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            using (Brush b = new SolidBrush(appearanceCaption.BackColor.IsEmpty ? SystemColors.ControlLight : appearanceCaption.BackColor))
                e.Graphics.FillRectangle(b, bar);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, bar.Bottom - 1, bar.Right, bar.Bottom - 1);
            Color fore = appearanceCaption.ForeColor.IsEmpty ? ForeColor : appearanceCaption.ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(4, 0, bar.Width - 8, bar.Height), fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>One side of a SplitContainerControl; a GroupControl without caption or border by default.</summary>
    public class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; Dock = DockStyle.Fill; }
    }

    /// <summary>Two panels with a movable splitter, built on a WinForms SplitContainer.</summary>
    public class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        private readonly SplitContainer split = new SplitContainer();
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel();
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private int splitterPosition = 100;
        private bool horizontal = true;
        private bool applying, positionPending = true;

        public SplitContainerControl()
        {
            split.Dock = DockStyle.Fill;
            split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            split.Panel1.Controls.Add(panel1);
            split.Panel2.Controls.Add(panel2);
            split.SplitterMoved += delegate { if (!applying) ReadPosition(); };
            Controls.Add(split);
        }

        public SplitGroupPanel Panel1 { get { return panel1; } }
        public SplitGroupPanel Panel2 { get { return panel2; } }

        /// <summary>True: the panels sit side by side; false: one above the other.</summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; positionPending = true; ApplyPosition(); }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set
            {
                fixedPanel = value;
                split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
                positionPending = true;
                ApplyPosition();
            }
        }

        /// <summary>Size of Panel1.</summary>
        public int SplitterPosition
        {
            get { if (!positionPending) ReadPosition(); return splitterPosition; }
            set { splitterPosition = value; positionPending = true; ApplyPosition(); }
        }

        private int Extent { get { return horizontal ? split.Width : split.Height; } }

        /// <summary>Puts the splitter at SplitterPosition once the inner SplitContainer has this control's size;
        /// afterwards the SplitContainer keeps the fixed panel's size (or the proportion, with no fixed panel).</summary>
        private void ApplyPosition()
        {
            if (!positionPending || split.Size != ClientSize) return;
            int max = Extent - split.Panel2MinSize - split.SplitterWidth;
            if (max < split.Panel1MinSize) return;
            int wanted = splitterPosition;
            int distance = Math.Max(split.Panel1MinSize, Math.Min(max, wanted));
            applying = true;
            // while the control is still too small (e.g. before the form's layout), keep trying on later layouts
            try { if (split.SplitterDistance != distance) split.SplitterDistance = distance; positionPending = distance != wanted; }
            catch (ArgumentException) { }
            catch (InvalidOperationException) { }
            finally { applying = false; }
        }

        private void ReadPosition()
        {
            splitterPosition = split.SplitterDistance;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ApplyPosition();
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(true); ApplyPosition(); }
    }

    public class SplitterControl : Splitter { }

    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles buttonStyle;
        private HorzAlignment imageAlignment;
        private string toolTip;

        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            appearance.Changed += delegate { appearance.ApplyTo(this); TextAlign = appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter); };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                switch (value)
                {
                    // Only Office2003 changes the look, giving a popup flat style, and every other
                    // style draws a standard button, while DevExpress draws each border style
                    // differently.
                    case BorderStyles.Office2003: FlatStyle = FlatStyle.Popup; break;
                    default: FlatStyle = FlatStyle.Standard; break;
                }
            }
        }

        /// <summary>Where the image sits relative to the text: Near (left), Center (behind) or Far (right).</summary>
        public HorzAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set
            {
                imageAlignment = value;
                if (value == HorzAlignment.Far) { ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; }
                else if (value == HorzAlignment.Center) { ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; }
                else { ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; }
            }
        }

        public string ToolTip { get { return toolTip; } set { toolTip = value; EditorHelper.SetToolTip(this, value); } }
        /// <summary>
        /// The icon type is stored only, since EditorHelper's shared ToolTip never shows an icon,
        /// while DevExpress picks the tool tip's icon from this value.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }
    }

    /// <summary>A push button that stays down (Checked) until clicked again.</summary>
    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                UseVisualStyleBackColor = !value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties;
        private object editValue;
        private bool settingValue;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.PropertiesChanged += delegate { ApplyProperties(); };
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                settingValue = true;
                try { editValue = value; Text = value == null ? "" : Convert.ToString(value); }
                finally { settingValue = false; }
            }
        }

        private void ApplyProperties()
        {
            // A MaxLength of 0 becomes the TextBox default of 32767 characters, while in
            // DevExpress 0 means no limit.
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            PasswordChar = properties.PasswordChar;
            ReadOnly = properties.ReadOnly;
            properties.Appearance.ApplyTo(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingValue) editValue = Text;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>Numeric editor with spin buttons, built on NumericUpDown; without limits, as a DevExpress SpinEdit by default.</summary>
    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
        public event EventHandler EditValueChanged;

        public SpinEdit()
        {
            // The bounds are fixed at plus or minus 10^12 and Value clamps to them, whereas a
            // DevExpress SpinEdit whose MinValue and MaxValue are both 0 has no limit.
            Minimum = -1000000000000m;
            Maximum = 1000000000000m;
            base.Value = 0;
            // Only ReadOnly is taken from Properties, whereas DevExpress also takes the editor's
            // limits and increment from there.
            properties.PropertiesChanged += delegate { ReadOnly = properties.ReadOnly; };
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return base.Value; }
            set { Value = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value); }
        }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // show decimals only when the value has them (DevExpress shows "2", "2.5")
            int places = Math.Min(10, (decimal.GetBits(base.Value)[3] >> 16) & 0xFF);
            if (DecimalPlaces != places) DecimalPlaces = places;
            base.OnValueChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        private string toolTip;

        public CheckEdit()
        {
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            ApplyProperties();
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public override string Text { get { return base.Text; } set { properties.Caption = value; } }

        public string ToolTip { get { return toolTip; } set { toolTip = value; EditorHelper.SetToolTip(this, value); } }
        /// <summary>
        /// The icon type is stored only, as on SimpleButton.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }

        private void ApplyProperties()
        {
            base.Text = properties.Caption;
            AutoCheck = !properties.ReadOnly;
            properties.Appearance.ApplyTo(this);
            TextAlign = properties.Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
        }
    }

    /// <summary>Editable drop-down list built on ComboBox; pressing the drop-down button raises ButtonPressed first,
    /// so the handler can fill Properties.Items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
        private object editValue;
        private bool settingValue;
        private bool droppingDown;
        public event ButtonPressedEventHandler ButtonPressed;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            properties.Items.Changed += delegate { SyncItems(); };
            properties.PropertiesChanged += delegate { properties.Appearance.ApplyTo(this); };
        }

        public RepositoryItemComboBox Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                settingValue = true;
                try
                {
                    editValue = value;
                    int index = value == null ? -1 : properties.Items.IndexOf(value);
                    if (index >= 0 && index < Items.Count) SelectedIndex = index;
                    else Text = value == null ? "" : Convert.ToString(value);
                }
                finally { settingValue = false; }
            }
        }

        /// <summary>The item of Properties.Items shown in the editor, or null.</summary>
        public new object SelectedItem
        {
            get
            {
                foreach (object item in properties.Items)
                    if (Equals(item, editValue) || (item != null && editValue != null && item.ToString() == editValue.ToString())) return item;
                return null;
            }
            set { EditValue = value; }
        }

        public void ShowPopup()
        {
            if (!droppingDown && !DroppedDown) DroppedDown = true;
        }

        private void SyncItems()
        {
            BeginUpdate();
            try
            {
                string text = Text;
                base.Items.Clear();
                foreach (object item in properties.Items) base.Items.Add(item ?? "");
                settingValue = true;
                try { Text = text; } finally { settingValue = false; }
            }
            finally { EndUpdate(); }
        }

        protected override void OnDropDown(EventArgs e)
        {
            droppingDown = true;
            try
            {
                if (ButtonPressed != null) ButtonPressed(this, new ButtonPressedEventArgs());
                base.OnDropDown(e);
            }
            finally { droppingDown = false; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (settingValue || base.SelectedIndex < 0 || base.SelectedIndex >= properties.Items.Count) return;
            editValue = properties.Items[base.SelectedIndex];
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingValue || (editValue != null && Convert.ToString(editValue) == Text)) return;
            editValue = Text;
        }
    }

    /// <summary>Track bar whose limits live in Properties; a value set before the limits is kept and clamped later.</summary>
    public class TrackBarControl : TrackBar
    {
        private readonly RepositoryItemTrackBar properties = new RepositoryItemTrackBar();
        private int editValue;
        private bool applying;
        private string toolTip;
        public event EventHandler EditValueChanged;

        public TrackBarControl()
        {
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            ApplyProperties();
            base.ValueChanged += OnBaseValueChanged;  // Mono's TrackBar raises ValueChanged without calling OnValueChanged
        }

        public RepositoryItemTrackBar Properties { get { return properties; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value); }
        }

        public new int Value
        {
            get { return base.Value; }
            set { editValue = value; ApplyValue(); }
        }

        public string ToolTip { get { return toolTip; } set { toolTip = value; EditorHelper.SetToolTip(this, value); } }

        private void ApplyProperties()
        {
            applying = true;
            try
            {
                SetRange(properties.Minimum, Math.Max(properties.Minimum, properties.Maximum));
                LargeChange = properties.LargeChange;
                TickFrequency = properties.TickFrequency;
                properties.Appearance.ApplyTo(this);
            }
            finally { applying = false; }
            ApplyValue();
        }

        private void ApplyValue()
        {
            int v = Math.Max(Minimum, Math.Min(Maximum, editValue));
            if (base.Value != v) base.Value = v;
        }

        private void OnBaseValueChanged(object sender, EventArgs e)
        {
            if (applying) return;
            editValue = base.Value;
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>Progress bar drawn by the control itself so that it can show its title (percentage) text.</summary>
    public class ProgressBarControl : Control
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();
        private int position;

        public ProgressBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            properties.PropertiesChanged += delegate { Position = position; Invalidate(); };
            Size = new Size(100, 18);
        }

        public RepositoryItemProgressBar Properties { get { return properties; } }

        public int Position
        {
            get { return position; }
            set
            {
                // The lower bound is always 0 here, whereas DevExpress clamps the position between
                // Properties.Minimum and Properties.Maximum.
                int v = Math.Max(0, Math.Min(properties.Maximum, value));
                if (v == position) return;
                position = v;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBar(e.Graphics, ClientRectangle, properties, position, Font, Enabled);
        }

        /// <summary>Draws a bar for a value; shared with the grid's progress bar columns.</summary>
        internal static void DrawBar(Graphics g, Rectangle bounds, RepositoryItemProgressBar item, double value, Font font, bool enabled)
        {
            g.FillRectangle(SystemBrushes.Window, bounds);
            Rectangle inner = new Rectangle(bounds.X + 1, bounds.Y + 1, Math.Max(0, bounds.Width - 3), Math.Max(0, bounds.Height - 3));
            int filled = (int)(inner.Width * item.GetFraction(value));
            if (filled > 0)
                g.FillRectangle(enabled ? SystemBrushes.Highlight : SystemBrushes.ControlDark, inner.X, inner.Y, filled, inner.Height);
            g.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, Math.Max(0, bounds.Width - 1), Math.Max(0, bounds.Height - 1));
            if (item.ShowTitle)
                TextRenderer.DrawText(g, item.GetTitle(value), font, bounds, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>A group of radio buttons, one per item of Properties.Items, stacked top to bottom.</summary>
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private object editValue;
        private int selectedIndex = -1;
        private bool building;
        public event EventHandler SelectedIndexChanged;

        public RadioGroup()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            properties.Items.Changed += delegate { BuildButtons(); };
            properties.PropertiesChanged += delegate { properties.Appearance.ApplyTo(this); };
        }

        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                int index = -1;
                for (int i = 0; i < properties.Items.Count && index < 0; i++)
                    if (Equals(properties.Items[i].Value, value)) index = i;
                Select(index);
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value >= 0 && value < properties.Items.Count) editValue = properties.Items[value].Value;
                Select(value);
            }
        }

        private void Select(int index)
        {
            if (index < -1 || index >= properties.Items.Count) index = -1;
            building = true;
            for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == index;
            building = false;
            if (index == selectedIndex) return;
            selectedIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void BuildButtons()
        {
            building = true;
            SuspendLayout();
            Controls.Clear();
            for (int i = 0; i < properties.Items.Count; i++)
            {
                RadioButton button = new RadioButton();
                button.Text = properties.Items[i].Description;
                button.Tag = i;
                button.CheckedChanged += OnButtonChecked;
                Controls.Add(button);
            }
            LayoutButtons();
            ResumeLayout(true);
            building = false;
            EditValue = editValue;
        }

        private void LayoutButtons()
        {
            int count = Controls.Count;
            if (count == 0) return;
            Rectangle r = ClientRectangle;
            int h = Math.Max(1, r.Height / count);
            for (int i = 0; i < count; i++) Controls[i].SetBounds(r.X + 4, r.Y + i * h, Math.Max(0, r.Width - 8), h);
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutButtons(); }

        private void OnButtonChecked(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (building || !button.Checked) return;
            SelectedIndex = (int)button.Tag;
        }
    }
}
