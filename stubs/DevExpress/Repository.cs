// Stand-in for DevExpress (XtraEditors.Controls and XtraEditors.Repository: editor settings objects),
// built on Windows Forms. Not the DevExpress product. A RepositoryItem holds the settings of one editor
// (the "Properties" of a standalone editor, or the in-place editor of a grid column) and tells its owner
// when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only two button kinds exist in this stub; DevExpress's ButtonPredefines has many more, such
    /// as Glyph, Close, Plus and Minus.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo }
    /// <summary>
    /// DevExpress's BorderStyles also has Simple, Flat, HotFlat, UltraFlat and Style3D, which this
    /// stub lacks.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Office2003 }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
    }

    /// <summary>
    /// Carries no data in this stub, whereas DevExpress's ButtonPressedEventArgs tells which
    /// EditorButton was pressed through its Button property.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public new int Add(object item) { base.Add(item); return Count - 1; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private int lockCount;
        private bool readOnly;
        internal event EventHandler PropertiesChanged;

        public RepositoryItem()
        {
            AutoHeight = true;
            appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get { return appearance; } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }

        public void BeginInit() { lockCount++; }
        public void EndInit() { if (lockCount > 0 && --lockCount == 0) OnPropertiesChanged(); }

        protected void OnPropertiesChanged()
        {
            if (lockCount == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        public EditorButtonCollection Buttons { get { return buttons; } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        public RepositoryItemComboBox() { items.Changed += delegate { OnPropertiesChanged(); }; }
        public ComboBoxItemCollection Items { get { return items; } }
    }

    /// <summary>
    /// Adds no settings in this stub; DevExpress's spin editor item has its own, such as MinValue,
    /// MaxValue and Increment.
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum, maximum = 10, largeChange = 5, tickFrequency = 1;
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int LargeChange { get { return largeChange; } set { largeChange = value; OnPropertiesChanged(); } }
        public int TickFrequency { get { return tickFrequency; } set { tickFrequency = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;
        private bool showTitle, percentView = true;
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        /// <summary>Step of PerformStep, which the program does not use; kept as the designer sets it.</summary>
        public int Step { get; set; }
        public bool ShowTitle { get { return showTitle; } set { showTitle = value; OnPropertiesChanged(); } }
        public bool PercentView { get { return percentView; } set { percentView = value; OnPropertiesChanged(); } }

        /// <summary>The title text drawn on a bar at the given position.</summary>
        internal string GetTitle(double position)
        {
            if (!percentView) return position.ToString();
            return (maximum <= 0 ? 0 : (int)Math.Round(position * 100.0 / maximum)) + "%";
        }

        /// <summary>Fraction (0..1) of the bar filled at the given position.</summary>
        internal double GetFraction(double position)
        {
            return maximum <= 0 ? 0 : Math.Max(0, Math.Min(1, position / maximum));
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();
        public RepositoryItemRadioGroup() { items.Changed += delegate { OnPropertiesChanged(); }; }
        public RadioGroupItemCollection Items { get { return items; } }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) Add(item); }
    }
}
