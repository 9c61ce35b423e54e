// Stand-in for the chart elements of System.Windows.Forms.DataVisualization.Charting (ChartArea, Axis,
// Series, DataPoint, Title, Legend, their collections and the enums the designers set). Only the members
// that 001, 003 and 004 use; Chart.cs draws them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Chart element types that hold settings and points and ask the owning chart to redraw after a
    /// change. SeriesChartType has only Line and Column here, while the library's enum lists many
    /// more chart types.
    /// </summary>
    public enum SeriesChartType { Line, Column }
    public enum ChartColorPalette { None }
    public enum AxisEnabled { Auto, True, False }
    public enum DateTimeIntervalType { Auto, Number }
    public enum LabelOutsidePlotAreaStyle { Yes }
    [Flags] public enum LabelAutoFitStyles { IncreaseFont = 1, DecreaseFont = 2, LabelsAngleStep30 = 8, WordWrap = 64 }
    [Flags] public enum LabelAlignmentStyles { Bottom = 2, TopRight = 32, BottomLeft = 64, BottomRight = 128 }

    /// <summary>A named part of a chart; a change asks the chart that holds it to redraw.</summary>
    public class ChartNamedElement
    {
        internal Chart chart;
        public string Name { get; set; }
        internal void Changed() { chart?.Invalidate(); }
    }

    /// <summary>Elements by index or name. One added without a name gets prefix+N, the first N not in use.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart chart;
        readonly string prefix;
        internal ChartNamedElementCollection(Chart chart, string prefix) { this.chart = chart; this.prefix = prefix; }

        public T this[string name]
        {
            get
            {
                T item = this.FirstOrDefault(e => e.Name == name);
                if (item == null)
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                return item;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (this.Any(e => e.Name == prefix + n)) n++;
                item.Name = prefix + n;
            }
            item.chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); chart.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); chart.Invalidate(); }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series") { }
        public Series Add(string name) { var s = new Series(name); Add(s); return s; }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { internal ChartAreaCollection(Chart c) : base(c, "ChartArea") { } }
    public class TitleCollection : ChartNamedElementCollection<Title> { internal TitleCollection(Chart c) : base(c, "Title") { } }
    public class LegendCollection : ChartNamedElementCollection<Legend> { internal LegendCollection(Chart c) : base(c, "Legend") { } }

    public class ChartArea : ChartNamedElement
    {
        Color backColor = Color.Empty;
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
        public ChartArea() { AxisX = new Axis(this); AxisY = new Axis(this); }
    }

    public class Axis
    {
        readonly ChartArea area;
        string title = "";
        double minimum = double.NaN, maximum = double.NaN;
        internal Axis(ChartArea area) { this.area = area; }
        public string Title { get { return title; } set { title = value ?? ""; area.Changed(); } }
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        /// <summary>NaN: scaled from the data.</summary>
        public double Minimum { get { return minimum; } set { minimum = value; area.Changed(); } }
        public double Maximum { get { return maximum; } set { maximum = value; area.Changed(); } }
        public double Interval { get; set; } = double.NaN;
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }

        internal string Text(double v)
        {
            if (Format.Contains("{")) return string.Format(Format, v);
            string s = v.ToString(Format == "" ? "G4" : Format);
            return s == "" ? "0" : s;
        }
    }

    public class Grid { public bool Enabled { get; set; } = true; }
    public class TickMark { public bool Enabled { get; set; } = true; }

    public class SmartLabelStyle
    {
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public LabelAlignmentStyles MovingDirection { get; set; }
    }

    public class Series : ChartNamedElement
    {
        SeriesChartType chartType = SeriesChartType.Column;
        Color color = Color.Empty;
        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }
        public DataPointCollection Points { get; }
        public SeriesChartType ChartType { get { return chartType; } set { chartType = value; Changed(); } }
        public Color Color { get { return color; } set { color = value; Changed(); } }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsXValueIndexed { get; set; }
        public string ToolTip { get; set; } = "";
        public int BorderWidth { get; set; } = 1;
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new double[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        /// <summary>Empty: the series' color.</summary>
        public Color Color { get; set; } = Color.Empty;
        /// <summary>The X axis label under this point, in place of its X value.</summary>
        public string AxisLabel { get; set; } = "";
    }

    /// <summary>A series' points. Bound with Y values only, the points have X 0 and are drawn by index.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>
        /// Only the first Y array is bound and any further ones are dropped, unlike the library,
        /// which fills one Y value per array for series that carry several Y values.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues) { Bind(xValue, yValues[0]); }
        public void DataBindY(params IEnumerable[] yValues) { Bind(null, yValues[0]); }

        void Bind(IEnumerable xs, IEnumerable ys)
        {
            var y = ys.Cast<object>().Select(Convert.ToDouble).ToList();
            var x = xs == null ? y.Select(v => 0.0).ToList() : xs.Cast<object>().Select(Convert.ToDouble).ToList();
            Items.Clear();
            for (int i = 0; i < Math.Min(x.Count, y.Count); i++)
                Items.Add(new DataPoint(x[i], y[i]));
            series.Changed();
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); series.Changed(); }
        protected override void ClearItems() { base.ClearItems(); series.Changed(); }
    }

    public class Title : ChartNamedElement
    {
        string text = "";
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
    }

    /// <summary>
    /// Holds nothing but a name in this stub, whereas the library's Legend has its own docking,
    /// font and colors and draws an entry for each series.
    /// </summary>
    public class Legend : ChartNamedElement { }
}
