// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting).
// Mono ships that assembly only as a shell whose Chart.BeginInit throws NotImplementedException,
// and no NuGet package serves it. This holds just the types and members that Group_State and
// Realtime_Traffic use: it keeps the points it is given and draws them plainly, as bars with
// their values or as lines, so that both windows open and the numbers can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum Docking { Top, Right, Bottom, Left }
    /// <summary>
    /// These enums hold only a few of the members that the library's enums have.
    /// </summary>
    public enum SeriesChartType { Column, Line }
    public enum ChartColorPalette { None, Pastel }
    public enum ChartValueType { Auto, Time }

    /// <summary>
    /// Format and the scroll bar settings are kept, but the drawing here never reads them, unlike
    /// the library.
    /// </summary>
    public class LabelStyle { public string Format { get; set; } = ""; }
    public class AxisScaleView { public double Size { get; set; } = double.NaN; public double Position { get; set; } }
    public class AxisScrollBar { public bool IsPositionedInside { get; set; } public bool Enabled { get; set; } }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        /// <summary>
        /// Docking and Alignment are kept, but the drawing here never reads them, while the library
        /// places the legend by them.
        /// </summary>
        public StringAlignment Alignment { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
    }

    /// <summary>
    /// The library's DataPoint has a double XValue and a double[] YValues, while here X is any
    /// object and there is one Y.
    /// </summary>
    public class DataPoint
    {
        public object XValue;
        public double YValue;
    }

    public class DataPointCollection : List<DataPoint>
    {
        internal Action Changed = delegate { };

        /// <summary>
        /// Returns void here, while the library's AddXY returns the index of the added point.
        /// </summary>
        public void AddXY(object xValue, object yValue)
        {
            Add(new DataPoint { XValue = xValue, YValue = Convert.ToDouble(yValue) });
            Changed();
        }

        public void DataBindXY(IEnumerable xValues, params IEnumerable[] yValues)
        {
            List<object> xs = xValues.Cast<object>().ToList();
            List<object> ys = yValues[0].Cast<object>().ToList();
            for (int i = 0; i < xs.Count && i < ys.Count; i++)
            {
                Add(new DataPoint { XValue = xs[i], YValue = Convert.ToDouble(ys[i]) });
            }
            Changed();
        }

        public new void Clear()
        {
            base.Clear();
            Changed();
        }
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public bool IsValueShownAsLabel { get; set; }
        public bool IsXValueIndexed { get; set; }
        public ChartValueType XValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        internal Action Changed = delegate { };

        public Series this[string name]
        {
            // A missing name throws InvalidOperationException from First here, where the library
            // throws ArgumentException.
            get { return this.First(s => s.Name == name); }
        }

        public new void Add(Series series)
        {
            base.Add(series);
            series.Points.Changed = () => Changed();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] pastel = { Color.SkyBlue, Color.LimeGreen, Color.MediumOrchid, Color.LightCoral };

        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartColorPalette Palette { get; set; }

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Series.Changed = Invalidate;
        }

        public void BeginInit() { }
        public void EndInit() { }

        private Color ColorOf(int index)
        {
            return Series[index].Color.IsEmpty ? pastel[index % pastel.Length] : Series[index].Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Series.Count == 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(40, 10, Math.Max(1, Width - 60), Math.Max(1, Height - 60));
            g.DrawRectangle(Pens.Gray, plot);
            // The legend: one coloured square and name per series, along the bottom.
            for (int i = 0; i < Series.Count; i++)
            {
                using (Brush b = new SolidBrush(ColorOf(i)))
                {
                    g.FillRectangle(b, plot.Left + i * 140, Height - 20, 10, 10);
                }
                g.DrawString(Series[i].Name, Font, Brushes.Black, plot.Left + i * 140 + 14, Height - 23);
            }
            double max = Series.SelectMany(s => s.Points).Select(p => p.YValue).DefaultIfEmpty(0).Max();
            if (max <= 0)
            {
                max = 1;
            }
            // The first series' ChartType is used for every series, while the library draws each
            // series in its own type.
            if (Series[0].ChartType == SeriesChartType.Line)
            {
                DrawLines(g, plot, max);
            }
            else
            {
                DrawBars(g, plot, max);
            }
        }

        // Bars grouped by point index, one bar a series, each with its value above it.
        private void DrawBars(Graphics g, Rectangle plot, double max)
        {
            int groups = Series.Max(s => s.Points.Count);
            if (groups == 0)
            {
                return;
            }
            float groupWidth = (float)plot.Width / groups;
            float barWidth = groupWidth * 0.8f / Series.Count;
            for (int p = 0; p < groups; p++)
            {
                float left = plot.Left + p * groupWidth + groupWidth * 0.1f;
                for (int s = 0; s < Series.Count; s++)
                {
                    if (p >= Series[s].Points.Count)
                    {
                        continue;
                    }
                    DataPoint point = Series[s].Points[p];
                    float h = (float)(point.YValue / max * (plot.Height - 20));
                    float x = left + s * barWidth;
                    using (Brush b = new SolidBrush(ColorOf(s)))
                    {
                        g.FillRectangle(b, x, plot.Bottom - h, barWidth - 2, h);
                    }
                    if (Series[s].IsValueShownAsLabel)
                    {
                        g.DrawString(point.YValue.ToString(), Font, Brushes.Black, x, plot.Bottom - h - 14);
                    }
                }
                g.DrawString(Convert.ToString(Series[0].Points.Count > p ? Series[0].Points[p].XValue : ""), Font, Brushes.Black, left, plot.Bottom + 2);
            }
        }

        // Lines through the newest points that the first chart area's scale view holds.
        private void DrawLines(Graphics g, Rectangle plot, double max)
        {
            double size = ChartAreas.Count > 0 ? ChartAreas[0].AxisX.ScaleView.Size : double.NaN;
            g.DrawString(max.ToString("0.###"), Font, Brushes.Black, 0, plot.Top);
            for (int s = 0; s < Series.Count; s++)
            {
                List<DataPoint> shown = Series[s].Points.Skip(double.IsNaN(size) ? 0 : Math.Max(0, Series[s].Points.Count - (int)size)).ToList();
                if (shown.Count < 2)
                {
                    continue;
                }
                float step = (float)plot.Width / (shown.Count - 1);
                PointF[] line = shown.Select((p, i) => new PointF(plot.Left + i * step, (float)(plot.Bottom - p.YValue / max * plot.Height))).ToArray();
                using (Pen pen = new Pen(ColorOf(s), 2))
                {
                    g.DrawLines(pen, line);
                }
                g.DrawString(shown[shown.Count - 1].YValue.ToString("0.###"), Font, Brushes.Black, line[line.Length - 1].X - 40, line[line.Length - 1].Y - 14);
            }
        }
    }
}
