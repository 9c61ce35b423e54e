// Stand-in for the Chart control of System.Windows.Forms.DataVisualization.Charting (Mono's copy throws
// NotImplementedException once a ChartArea is added). It draws the first chart area: the titles, each
// series' points as a line or as columns, the axes with their titles and the Y range (Minimum/Maximum,
// NaN = from the data), and the legend texts when the chart has a legend.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.ForestGreen, Color.Goldenrod, Color.Purple, Color.Teal, Color.Brown, Color.HotPink };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Titles = new TitleCollection(this);
            Legends = new LegendCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }
        public TitleCollection Titles { get; }
        public LegendCollection Legends { get; }
        /// <summary>
        /// Palette is stored but never read in this stub: a series with no colour of its own takes
        /// the next entry of the fixed palette array by its index. In the library, Palette chooses
        /// those colours.
        /// </summary>
        public ChartColorPalette Palette { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>Redraws now with the data as it stands.</summary>
        public new void Update() { Invalidate(); base.Update(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle r = ClientRectangle;
            int top = r.Top + 4;
            foreach (Title t in Titles)
            {
                SizeF ts = g.MeasureString(t.Text, t.Font);
                g.DrawString(t.Text, t.Font, Brushes.Black, r.Left + (r.Width - ts.Width) / 2, top);
                top += (int)ts.Height + 2;
            }
            if (ChartAreas.Count == 0)
                return;
            // Only the first chart area is drawn in this stub. The library draws every area in
            // ChartAreas.
            ChartArea area = ChartAreas[0];

            // Legend: one line per series shown in it, on the right.
            int right = r.Right - 8;
            var shown = Series.Where(s => s.IsVisibleInLegend).ToList();
            if (Legends.Count > 0 && shown.Count > 0)
            {
                float w = shown.Max(s => g.MeasureString(LegendText(s), Font).Width) + 20;
                right -= (int)w;
                for (int i = 0; i < shown.Count; i++)
                {
                    float y = top + 10 + i * (Font.Height + 4);
                    using (var b = new SolidBrush(ColorOf(shown[i])))
                        g.FillRectangle(b, right + 4, y + 2, 10, Font.Height - 4);
                    g.DrawString(LegendText(shown[i]), Font, Brushes.Black, right + 18, y);
                }
            }

            // Ranges: X by value, or by index when the points carry no X (or the series says so).
            indexed = new System.Collections.Generic.HashSet<Series>(Series.Where(s => s.IsXValueIndexed || s.Points.All(q => q.XValue == 0)));
            var all = Series.SelectMany(s => s.Points.Select((p, i) => new { s, x = XOf(s, p, i), y = p.YValues[0] }))
                            .Where(p => !double.IsNaN(p.y) && !double.IsInfinity(p.y)).ToList();
            double xmin = all.Count > 0 ? all.Min(p => p.x) : 0, xmax = all.Count > 0 ? all.Max(p => p.x) : 1;
            double ymin = all.Count > 0 ? Math.Min(0, all.Min(p => p.y)) : 0, ymax = all.Count > 0 ? Math.Max(0, all.Max(p => p.y)) : 1;
            int columnSeries = Series.Count(s => s.ChartType == SeriesChartType.Column);
            if (columnSeries > 0) { xmin -= 0.5; xmax += 0.5; }
            if (xmax <= xmin) { xmin -= 0.5; xmax += 0.5; }
            if (ymax <= ymin) ymax = ymin + 1;
            double ystep = NiceStep((ymax - ymin) / 5);
            if (double.IsNaN(area.AxisY.Minimum)) ymin = Math.Floor(ymin / ystep) * ystep; else ymin = area.AxisY.Minimum;
            if (double.IsNaN(area.AxisY.Maximum)) ymax = Math.Ceiling(ymax / ystep) * ystep; else ymax = area.AxisY.Maximum;
            if (ymax <= ymin) ymax = ymin + ystep;
            ystep = NiceStep((ymax - ymin) / 5);

            // Plot area: room for the Y title and labels on the left, the X labels and title below.
            int left = r.Left + 8 + (area.AxisY.Title != "" ? area.AxisY.TitleFont.Height + 4 : 0) + 60;
            int bottom = r.Bottom - 8 - Font.Height - 4 - (area.AxisX.Title != "" ? area.AxisX.TitleFont.Height + 4 : 0);
            var plot = new Rectangle(left, top + 8, Math.Max(10, right - left - 8), Math.Max(10, bottom - top - 8));
            if (!area.BackColor.IsEmpty)
                using (var b = new SolidBrush(area.BackColor)) g.FillRectangle(b, plot);
            Func<double, float> px = x => (float)(plot.Left + (x - xmin) / (xmax - xmin) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - ymin) / (ymax - ymin) * plot.Height);

            // Y axis labels and grid, X axis labels.
            for (double y = Math.Ceiling(ymin / ystep) * ystep; y <= ymax + ystep / 1000; y += ystep)
            {
                string s = area.AxisY.LabelStyle.Text(Math.Abs(y) < ystep / 1000 ? 0 : y);
                SizeF ss = g.MeasureString(s, Font);
                g.DrawString(s, Font, Brushes.Black, plot.Left - ss.Width - 2, py(y) - ss.Height / 2);
                if (area.AxisY.MajorGrid.Enabled)
                    g.DrawLine(Pens.LightGray, plot.Left, py(y), plot.Right, py(y));
            }
            double xstep = !double.IsNaN(area.AxisX.Interval) ? area.AxisX.Interval : NiceStep((xmax - xmin) / 5);
            xstep = Math.Max(xstep, NiceStep((xmax - xmin) / 20));
            for (double x = Math.Ceiling(xmin / xstep) * xstep; x <= xmax + xstep / 1000; x += xstep)
            {
                var labelled = Series.SelectMany(se => se.Points.Where((p, i) => p.AxisLabel != "" && Math.Abs(XOf(se, p, i) - x) < 1e-9)).FirstOrDefault();
                string s = labelled != null ? labelled.AxisLabel : area.AxisX.LabelStyle.Text(x);
                SizeF ss = g.MeasureString(s, Font);
                g.DrawString(s, Font, Brushes.Black, px(x) - ss.Width / 2, plot.Bottom + 2);
            }
            g.DrawRectangle(Pens.Black, plot);

            // Axis titles.
            if (area.AxisX.Title != "")
            {
                SizeF ts = g.MeasureString(area.AxisX.Title, area.AxisX.TitleFont);
                g.DrawString(area.AxisX.Title, area.AxisX.TitleFont, Brushes.Black, plot.Left + (plot.Width - ts.Width) / 2, r.Bottom - 6 - ts.Height);
            }
            if (area.AxisY.Title != "")
            {
                SizeF ts = g.MeasureString(area.AxisY.Title, area.AxisY.TitleFont);
                GraphicsState state = g.Save();
                g.TranslateTransform(r.Left + 6, plot.Top + (plot.Height + ts.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, area.AxisY.TitleFont, Brushes.Black, 0, 0);
                g.Restore(state);
            }

            // The series, clipped to the plot area.
            g.SetClip(plot);
            int column = 0;
            foreach (Series s in Series)
            {
                var pts = s.Points.Select((p, i) => new PointF(px(XOf(s, p, i)), py(p.YValues[0]))).ToList();
                using (var pen = new Pen(ColorOf(s), Math.Max(1, s.BorderWidth)))
                using (var brush = new SolidBrush(ColorOf(s)))
                {
                    // This stub draws every chart type except Column as a line, or as a dot when a
                    // series has a single point. In the library, types such as Point, Bar or Pie
                    // draw markers, horizontal bars or slices instead.
                    if (s.ChartType == SeriesChartType.Column)
                    {
                        // Side by side: each column series takes its share of the 0.8 wide slot.
                        double w = 0.8 / columnSeries;
                        for (int i = 0; i < s.Points.Count; i++)
                        {
                            double y = s.Points[i].YValues[0];
                            if (double.IsNaN(y) || double.IsInfinity(y)) continue;
                            brush.Color = s.Points[i].Color.IsEmpty ? ColorOf(s) : s.Points[i].Color;
                            double x0 = XOf(s, s.Points[i], i) - 0.4 + column * w;
                            float yb = py(Math.Max(ymin, Math.Min(ymax, 0))), yt = py(y);
                            g.FillRectangle(brush, px(x0), Math.Min(yb, yt), Math.Max(1, px(x0 + w) - px(x0)), Math.Abs(yb - yt));
                        }
                        column++;
                    }
                    else
                    {
                        var good = pts.Where(p => !float.IsNaN(p.Y) && !float.IsInfinity(p.Y)).ToArray();
                        if (good.Length > 1) g.DrawLines(pen, good);
                        else if (good.Length == 1) g.FillEllipse(brush, good[0].X - 2, good[0].Y - 2, 4, 4);
                    }
                }
            }
            g.ResetClip();
        }

        // the series drawn by point index (no X values, or the series says so), found once a paint
        System.Collections.Generic.HashSet<Series> indexed;

        double XOf(Series s, DataPoint p, int i)
        {
            return indexed.Contains(s) ? i + 1 : p.XValue;
        }

        Color ColorOf(Series s)
        {
            return !s.Color.IsEmpty ? s.Color : palette[Series.IndexOf(s) % palette.Length];
        }

        static string LegendText(Series s) { return s.LegendText != "" ? s.LegendText : s.Name; }

        static double NiceStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw)) return 1;
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / p;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * p;
        }
    }
}
