// Stand-in for DevExpress XtraCharts, built on Windows Forms: ChartControl is a Control that paints its
// series as a side-by-side bar chart (titles, axis labels, value labels) and raises CustomDrawSeriesPoint per point.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum NumericFormat { General, Percent, Number }

    public enum PointView { Values }

    public enum FillMode { Empty, Hatch }

    public class NumericOptions
    {
        public NumericOptions() { Format = NumericFormat.General; Precision = 2; }
        public NumericFormat Format { get; set; }
        public int Precision { get; set; }

        internal string FormatValue(double value)
        {
            string p = Precision.ToString(CultureInfo.InvariantCulture);
            switch (Format)
            {
                case NumericFormat.Percent: return value.ToString("P" + p);
                case NumericFormat.Number: return value.ToString("N" + p);
                default: return value.ToString("G");
            }
        }
    }

    public class PointOptions
    {
        private readonly NumericOptions valueNumericOptions = new NumericOptions();
        public PointOptions() { PointView = PointView.Values; Separator = ": "; }
        public NumericOptions ValueNumericOptions { get { return valueNumericOptions; } }
        public PointView PointView { get; set; }
        public string Separator { get; set; }
        public string HiddenSerializableString { get; set; }

        internal string GetText(SeriesPoint point)
        {
            return point.Values.Length > 0 ? valueNumericOptions.FormatValue(point.Values[0]) : "";
        }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public bool Antialiasing { get; set; }
        public string HiddenSerializableString { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SideBySideBarSeriesLabel : SeriesLabelBase { }

    public class SeriesPoint
    {
        /// <summary>A point at the given argument (shown as text) with its values.</summary>
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = Convert.ToString(argument, CultureInfo.CurrentCulture);
            Values = values ?? new double[0];
        }

        public string Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class SeriesPointCollection : NotifyingCollection<SeriesPoint> { }

    public class SeriesBase
    {
        private PointOptions pointOptions = new PointOptions();
        public PointOptions PointOptions { get { return pointOptions; } set { pointOptions = value ?? new PointOptions(); } }
        public string PointOptionsTypeName { get; set; }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        private readonly SeriesPointCollection points = new SeriesPointCollection();
        private SeriesLabelBase label = new SideBySideBarSeriesLabel();
        internal ChartControl Chart;

        public Series() { points.Changed = delegate { if (Chart != null) Chart.Repaint(); }; }

        public string Name { get; set; }
        public SeriesPointCollection Points { get { return points; } }
        public SeriesLabelBase Label { get { return label; } set { label = value ?? new SideBySideBarSeriesLabel(); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesCollection : NotifyingCollection<Series> { }

    public class ChartTitle
    {
        public ChartTitle() { Text = ""; Font = new Font(FontFamily.GenericSansSerif, 12F); }
        public string Text { get; set; }
        public Font Font { get; set; }
    }

    public class ChartTitleCollection : NotifyingCollection<ChartTitle> { }

    public class CustomAxisLabel
    {
        public CustomAxisLabel(string name, object axisValue) { Name = name; AxisValue = axisValue; }
        public string Name { get; set; }
        public object AxisValue { get; set; }
    }

    public class CustomAxisLabelCollection : NotifyingCollection<CustomAxisLabel> { }

    public class AxisRange
    {
        public bool SideMarginsEnabled { get; set; }
    }

    public class Axis
    {
        private readonly AxisRange range = new AxisRange();
        private readonly CustomAxisLabelCollection customLabels = new CustomAxisLabelCollection();
        public Axis() { Visible = true; }
        public bool Visible { get; set; }
        public AxisRange Range { get { return range; } }
        public CustomAxisLabelCollection CustomLabels { get { return customLabels; } }
    }

    public class AxisX : Axis { }
    public class AxisY : Axis { }

    public class Shadow
    {
        public int Size { get; set; }
        /// <summary>
        /// Shadow is stored but never drawn in this stub. DevExpress draws the diagram shadow when
        /// Visible is true.
        /// </summary>
        public bool Visible { get; set; }
    }

    public class FillOptionsBase { }

    public class HatchFillOptions : FillOptionsBase
    {
        public HatchFillOptions() { HatchStyle = HatchStyle.BackwardDiagonal; }
        public HatchStyle HatchStyle { get; set; }
    }

    public class RectangleFillStyle
    {
        public FillMode FillMode { get; set; }
        public FillOptionsBase Options { get; set; }

        internal Brush CreateBrush(Color back)
        {
            HatchFillOptions hatch = Options as HatchFillOptions;
            if (FillMode == FillMode.Hatch) return new HatchBrush(hatch != null ? hatch.HatchStyle : HatchStyle.BackwardDiagonal, Color.Gainsboro, back);
            return new SolidBrush(back);
        }
    }

    public class Diagram { }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        private readonly AxisX axisX = new AxisX();
        private readonly AxisY axisY = new AxisY();
        private readonly Shadow shadow = new Shadow();
        private readonly RectangleFillStyle fillStyle = new RectangleFillStyle();

        public AxisX AxisX { get { return axisX; } }
        public AxisY AxisY { get { return axisY; } }
        public bool Rotated { get; set; }
        public Shadow Shadow { get { return shadow; } }
        public RectangleFillStyle FillStyle { get { return fillStyle; } }
        /// <summary>
        /// Both flags are stored but ignored in this stub. DevExpress lets the user zoom and scroll
        /// the diagram when they are set.
        /// </summary>
        public bool EnableZooming { get; set; }
        public bool EnableScrolling { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Legend
    {
        /// <summary>
        /// Never read in this stub, which draws no legend. DevExpress shows the chart legend when
        /// Visible is true.
        /// </summary>
        public bool Visible { get; set; }
    }

    public class DrawOptions
    {
        public DrawOptions(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions options)
        {
            Series = series; SeriesPoint = point; SeriesDrawOptions = options;
        }
        public Series Series { get; private set; }
        public SeriesPoint SeriesPoint { get; private set; }
        public DrawOptions SeriesDrawOptions { get; private set; }
    }

    /// <summary>Paints its series as bars: one slot per argument, one bar per series in the slot.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] palette = {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
            Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };
        private readonly SeriesCollection series = new SeriesCollection();
        private readonly ChartTitleCollection titles = new ChartTitleCollection();
        private readonly Legend legend = new Legend();
        private readonly RectangleFillStyle fillStyle = new RectangleFillStyle();
        private readonly SeriesBase seriesTemplate = new SeriesBase();
        private Diagram diagram = new XYDiagram();
        private int initializing;

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            series.Changed = delegate { foreach (Series s in series) s.Chart = this; Repaint(); };
            titles.Changed = Repaint;
        }

        public SeriesCollection Series { get { return series; } }

        public Series[] SeriesSerializable
        {
            get { Series[] a = new Series[series.Count]; series.CopyTo(a, 0); return a; }
            set { series.Clear(); if (value != null) series.AddRange(value); }
        }

        public SeriesBase SeriesTemplate { get { return seriesTemplate; } }
        public Diagram Diagram { get { return diagram; } set { diagram = value; Repaint(); } }
        public ChartTitleCollection Titles { get { return titles; } }
        public Legend Legend { get { return legend; } }
        public RectangleFillStyle FillStyle { get { return fillStyle; } }
        public int PaletteBaseColorNumber { get; set; }
        /// <summary>
        /// Ignored in this stub, which always uses its own six colors. DevExpress picks the palette
        /// by this name.
        /// </summary>
        public string PaletteName { get; set; }

        public void BeginInit() { initializing++; }
        public void EndInit() { if (--initializing <= 0) { initializing = 0; Invalidate(); } }

        internal void Repaint() { if (initializing == 0) Invalidate(); }

        private Color SeriesColor(int index)
        {
            int start = PaletteBaseColorNumber > 0 ? PaletteBaseColorNumber - 1 : 0;
            return palette[(start + index) % palette.Length];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = fillStyle.CreateBrush(BackColor)) g.FillRectangle(back, ClientRectangle);
            Rectangle area = ClientRectangle;
            area.Inflate(-6, -6);
            foreach (ChartTitle title in titles)
            {
                if (string.IsNullOrEmpty(title.Text)) continue;
                Font font = title.Font ?? Font;
                Size size = TextRenderer.MeasureText(g, title.Text, font);
                TextRenderer.DrawText(g, title.Text, font, new Rectangle(area.Left, area.Top, area.Width, size.Height), ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                area.Y += size.Height + 4;
                area.Height -= size.Height + 4;
            }
            XYDiagram xy = diagram as XYDiagram ?? new XYDiagram();
            if (area.Width <= 20 || area.Height <= 20) return;
            using (Brush plotBack = xy.FillStyle.CreateBrush(BackColor)) g.FillRectangle(plotBack, area);
            DrawBars(g, area, xy);
        }

        private void DrawBars(Graphics g, Rectangle area, XYDiagram xy)
        {
            // slots: the distinct arguments, in first-seen order
            List<string> arguments = new List<string>();
            double min = 0, max = 0;
            foreach (Series s in series)
                foreach (SeriesPoint p in s.Points)
                {
                    if (!arguments.Contains(p.Argument)) arguments.Add(p.Argument);
                    if (p.Values.Length > 0) { min = Math.Min(min, p.Values[0]); max = Math.Max(max, p.Values[0]); }
                }
            if (arguments.Count == 0) return;
            if (max == min) max = min + 1;

            // argument labels: custom labels replace the point arguments
            string[] labels = arguments.ToArray();
            foreach (CustomAxisLabel cl in xy.AxisX.CustomLabels)
            {
                int i = arguments.IndexOf(Convert.ToString(cl.AxisValue, CultureInfo.CurrentCulture));
                if (i >= 0) labels[i] = cl.Name;
            }
            int labelExtent = 0;
            if (xy.AxisX.Visible)
                foreach (string l in labels)
                {
                    Size sz = TextRenderer.MeasureText(g, l ?? "", Font);
                    labelExtent = Math.Max(labelExtent, xy.Rotated ? sz.Width : sz.Height);
                }
            labelExtent = Math.Min(labelExtent + 4, (xy.Rotated ? area.Width : area.Height) / 3);
            int valueExtent = xy.AxisY.Visible ? TextRenderer.MeasureText(g, max.ToString("G4"), Font).Width + 4 : 0;

            Rectangle plot = xy.Rotated
                ? new Rectangle(area.Left + labelExtent, area.Top, area.Width - labelExtent - 8, area.Height - (xy.AxisY.Visible ? Font.Height + 4 : 0))
                : new Rectangle(area.Left + valueExtent, area.Top, area.Width - valueExtent, area.Height - labelExtent);
            if (plot.Width <= 4 || plot.Height <= 4) return;
            using (Pen axisPen = new Pen(Color.Gray))
            {
                if (xy.Rotated) g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                else g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }

            int slotCount = arguments.Count;
            float slot = (xy.Rotated ? plot.Height : plot.Width) / (float)slotCount;
            float barWidth = slot * 0.7f / Math.Max(1, series.Count);
            float valueLength = xy.Rotated ? plot.Width : plot.Height;
            float zero = (float)(-min / (max - min) * valueLength);

            for (int i = 0; i < slotCount; i++)
            {
                if (!xy.AxisX.Visible) break;
                RectangleF cell = xy.Rotated
                    ? new RectangleF(area.Left, plot.Top + i * slot, labelExtent - 4, slot)
                    : new RectangleF(plot.Left + i * slot, plot.Bottom + 2, slot, labelExtent - 2);
                TextRenderer.DrawText(g, labels[i] ?? "", Font, Rectangle.Round(cell), ForeColor,
                    (xy.Rotated ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter) | TextFormatFlags.VerticalCenter
                    | TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak);
            }
            if (xy.AxisY.Visible)
            {
                string[] marks = { min.ToString("G4"), max.ToString("G4") };
                if (xy.Rotated)
                {
                    TextRenderer.DrawText(g, marks[0], Font, new Point(plot.Left, plot.Bottom + 2), ForeColor);
                    TextRenderer.DrawText(g, marks[1], Font, new Point(plot.Right - TextRenderer.MeasureText(marks[1], Font).Width, plot.Bottom + 2), ForeColor);
                }
                else
                {
                    TextRenderer.DrawText(g, marks[1], Font, new Point(area.Left, plot.Top), ForeColor);
                    TextRenderer.DrawText(g, marks[0], Font, new Point(area.Left, plot.Bottom - Font.Height), ForeColor);
                }
            }

            for (int si = 0; si < series.Count; si++)
            {
                Series s = series[si];
                foreach (SeriesPoint p in s.Points)
                {
                    if (p.Values.Length == 0) continue;
                    int slotIndex = arguments.IndexOf(p.Argument);
                    string text = s.PointOptions.GetText(p);
                    CustomDrawSeriesPointEventArgs args = new CustomDrawSeriesPointEventArgs(s, p, new DrawOptions(SeriesColor(si)));
                    if (CustomDrawSeriesPoint != null) CustomDrawSeriesPoint(this, args);
                    float length = (float)((p.Values[0] - min) / (max - min) * valueLength) - zero;
                    float offset = slotIndex * slot + slot * 0.15f + si * barWidth;
                    RectangleF bar = xy.Rotated
                        ? new RectangleF(plot.Left + zero + Math.Min(0, length), plot.Top + offset, Math.Abs(length), barWidth)
                        : new RectangleF(plot.Left + offset, plot.Bottom - zero - Math.Max(0, length), barWidth, Math.Abs(length));
                    using (Brush b = new SolidBrush(args.SeriesDrawOptions.Color)) g.FillRectangle(b, bar);
                    if (!string.IsNullOrEmpty(text))
                    {
                        Size sz = TextRenderer.MeasureText(g, text, Font);
                        Point at = xy.Rotated
                            ? new Point((int)Math.Min(bar.Right + 2, plot.Right - sz.Width), (int)(bar.Top + (bar.Height - sz.Height) / 2))
                            : new Point((int)(bar.Left + (bar.Width - sz.Width) / 2), (int)Math.Max(plot.Top, bar.Top - sz.Height));
                        TextRenderer.DrawText(g, text, Font, at, ForeColor);
                    }
                }
            }
        }
    }
}
