/*
 * Draws a value coordinate system with grid and labels, the graphs in Graphs and the points of the
 * "Points" table TBL, and lets the mouse add, erase and drag those points. Every conversion
 * between values and pixels goes through ScaleX, ScaleY and CenterPoint, and zooming, fitting,
 * resizing, drawing and hit testing all share that state. Changes to TBL arrive through its row
 * events and lead to a repaint and PointCountChanged. Each edit made with the mouse is bracketed
 * by BeforeItemChange and ItemChanged. Only points whose ListID belongs to a visible row of the
 * PointLists table are drawn, fitted or caught.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using KS.Common;

namespace InterReg
{
    /// <summary>
    /// Zeichenfläche des Plotters: Koordinatensystem, Gitter, die Punktelisten von TBL und alle
    /// Graphen. Mit der Maus werden Punkte gesetzt, gelöscht und verschoben.
    /// A value x lies at pixel x * Width * ZoomX / xRange + CenterPoint.X; CenterPoint is the pixel
    /// of the value origin.
    /// </summary>
    public class ucPlotArea : UserControl
    {
        public enum PlotterEditModes { editNone, editPaint, editErase, editMove }

        /// <summary>
        /// The pointer position is passed already formatted as text with the axis formats, so a
        /// date axis reports a date.
        /// </summary>
        public delegate void MouseCoordChangedEventHandler(string X, string Y);
        public event MouseCoordChangedEventHandler MouseCoordChanged;

        public delegate void PointCountChangedEventHandler();
        public event PointCountChangedEventHandler PointCountChanged;

        /// <summary>
        /// BeforeItemChange fires before the mouse edits TBL (undo snapshot), ItemChanged after.
        /// </summary>
        public event EventHandler BeforeItemChange;
        public event EventHandler ItemChanged;

        /// <summary>
        /// A click catches a point whose marker centre lies within this many pixels; the comparison
        /// uses squared distances.
        /// </summary>
        private const int CatchRadius = 6;
        private const int MarkerRadius = 3;
        /// <summary>
        /// Each ZoomIn multiplies both zooms by this factor and each ZoomOut divides them by it.
        /// </summary>
        private const double ZoomFactor = 1.5;

        private GraphList m_Graphs = new GraphList();
        private DataTable m_TBL;
        /// <summary>
        /// The bounds the current CenterPoint was computed for; Rescale compares them with the new
        /// size.
        /// </summary>
        private Rectangle m_OldBounds = Rectangle.Empty;
        /// <summary>
        /// The row being dragged in move mode. m_NodeMoved records whether it has moved since the
        /// button went down, which decides whether undo events are raised.
        /// </summary>
        private DataRow m_CatchedNode = null;
        private bool m_NodeMoved = false;

        public PlotterEditModes EditMode = PlotterEditModes.editMove;
        public AxisDataTypes XAxisDataType = AxisDataTypes.axNumeric;
        public string StringFormatX = "g";
        public string StringFormatY = "g";
        public int DefaultCurveWidth = 1;
        public bool DrawGrid = true;
        public Color GridColor = Program.DefaultGridColor;

        /// <summary>
        /// Value span across the full width at ZoomX 1: with xRange 20 and a width of 400 one unit
        /// is 20 pixels.
        /// </summary>
        public double xRange = 20;
        public double yRange = 20;
        public double ZoomX = 1;
        public double ZoomY = 1;
        /// <summary>
        /// Pixel of the value origin; at (0, 0) the origin sits in the top-left corner, so only
        /// positive X and negative Y are visible until the view is moved.
        /// </summary>
        public Point CenterPoint = new Point(0, 0);

        public ucPlotArea()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = SystemColors.Window;
            this.Dock = DockStyle.Fill;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphList Graphs
        {
            get { return m_Graphs; }
            // A null assignment becomes an empty list, so drawing and AddGraph never meet a null
            // collection.
            set { m_Graphs = (value == null) ? new GraphList() : value; }
        }

        /// <summary>
        /// The "Points" table (X, Y, ListID). Colour and visibility of a list come from the
        /// "PointLists" table of the same DataSet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable TBL
        {
            get { return m_TBL; }
            set
            {
                // Handlers are removed from the old table so its later changes no longer repaint
                // this control; the caught node is cleared because it may belong to the old table.
                if (m_TBL != null)
                {
                    m_TBL.RowChanged -= TBL_RowChanged;
                    m_TBL.RowDeleted -= TBL_RowChanged;
                    m_TBL.TableCleared -= TBL_TableCleared;
                }
                m_TBL = value;
                m_CatchedNode = null;
                if (m_TBL != null)
                {
                    m_TBL.RowChanged += TBL_RowChanged;
                    m_TBL.RowDeleted += TBL_RowChanged;
                    m_TBL.TableCleared += TBL_TableCleared;
                }
                // Raised even when the same table is assigned again, so listeners always recount.
                RaisePointCountChanged();
            }
        }

        private void TBL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Adding or deleting a row changes the count; any other action, such as a changed X or
            // Y, only needs a repaint.
            if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
                RaisePointCountChanged();
            else
                Invalidate();
        }

        private void TBL_TableCleared(object sender, DataTableClearEventArgs e)
        {
            RaisePointCountChanged();
        }

        private void RaisePointCountChanged()
        {
            Invalidate();
            if (PointCountChanged != null)
                PointCountChanged();
        }

        public int CurrentNumberOfPoints
        {
            get { return LiveRows().Count; }
        }

        /// <summary>
        /// Rows marked Deleted stay in Rows until changes are accepted and reading their fields
        /// throws, so every loop over points goes through this filter.
        /// </summary>
        private List<DataRow> LiveRows()
        {
            List<DataRow> rows = new List<DataRow>();
            if (m_TBL == null)
                return rows;
            foreach (DataRow row in m_TBL.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Visible lists with their colours, from the PointLists table beside TBL.
        /// </summary>
        private Dictionary<int, Color> VisibleLists()
        {
            Dictionary<int, Color> lists = new Dictionary<int, Color>();
            // Without a PointLists table no list counts as visible, so no point is drawn, fitted
            // or caught.
            if (m_TBL == null || m_TBL.DataSet == null || !m_TBL.DataSet.Tables.Contains("PointLists"))
                return lists;
            foreach (DataRow row in m_TBL.DataSet.Tables["PointLists"].Rows)
            {
                if (row.RowState == DataRowState.Deleted || row["ID"] == DBNull.Value)
                    continue;
                // A Visible value that is not a bool, such as DBNull, counts as visible.
                if (row["Visible"] is bool && !(bool)row["Visible"])
                    continue;
                // The colour is stored as hex text and Color.Coral is passed as the fallback. With
                // duplicate IDs the later row wins.
                lists[(int)row["ID"]] = modHexColor.Hex2Color(Strings.GetSafeString(row["Color"]), Color.Coral);
            }
            return lists;
        }

        #region Graphs

        public void AddGraph(GraphBase g, bool UseSameName)
        {
            // With UseSameName every graph whose description matches the new one's is removed
            // first. Keys are collected before removing so the collection is not changed while its
            // values are enumerated. The indexer then replaces any graph with the same key.
            if (UseSameName)
            {
                List<string> keys = new List<string>();
                foreach (GraphBase item in m_Graphs.Values)
                {
                    if (item.GraphDescription == g.GraphDescription)
                        keys.Add(item.Key);
                }
                foreach (string key in keys)
                    m_Graphs.Remove(key);
            }
            m_Graphs[g.Key] = g;
            Invalidate();
        }

        public void ClearGraphs()
        {
            m_Graphs.Clear();
            Invalidate();
        }

        #endregion

        #region Coordinates

        /// <summary>
        /// Pixels per value unit: width * ZoomX / xRange, e.g. 400 * 2 / 20 = 40. A zero range or
        /// zoom counts as 1 and the width as at least 1, so the callers that divide by this never
        /// divide by zero.
        /// </summary>
        private double ScaleX(Rectangle bounds)
        {
            double r = (xRange == 0) ? 1 : xRange;
            return Math.Max(bounds.Width, 1) * (ZoomX == 0 ? 1 : ZoomX) / r;
        }

        private double ScaleY(Rectangle bounds)
        {
            double r = (yRange == 0) ? 1 : yRange;
            return Math.Max(bounds.Height, 1) * (ZoomY == 0 ? 1 : ZoomY) / r;
        }

        /// <summary>
        /// Inverse of Point2Client: with CenterPoint.X 200 and 40 pixels per unit, pixel 240 is the
        /// value 1.0.
        /// </summary>
        public double Client2PointX(int clientX, Rectangle bounds)
        {
            return (clientX - CenterPoint.X) / ScaleX(bounds);
        }

        /// <summary>
        /// Subtracted the other way because pixel rows grow downwards while values grow upwards.
        /// </summary>
        private double Client2PointY(int clientY, Rectangle bounds)
        {
            return (CenterPoint.Y - clientY) / ScaleY(bounds);
        }

        public Point Point2Client(double x, double y, Rectangle bounds)
        {
            return new Point((int)Math.Round(x * ScaleX(bounds) + CenterPoint.X), (int)Math.Round(CenterPoint.Y - y * ScaleY(bounds)));
        }

        private PointF ToClient(double x, double y, Rectangle bounds)
        {
            // Far-off values are clamped so GDI+ never gets coordinates it cannot draw.
            double px = x * ScaleX(bounds) + CenterPoint.X;
            double py = CenterPoint.Y - y * ScaleY(bounds);
            return new PointF((float)Math.Max(-1e5, Math.Min(1e5, px)), (float)Math.Max(-1e5, Math.Min(1e5, py)));
        }

        /// <summary>
        /// Moves the view so that the value (x, y) lies in the middle of the control.
        /// </summary>
        private void CenterOn(double x, double y)
        {
            // Solves Point2Client for CenterPoint so that (x, y) lands on (Width / 2, Height / 2):
            // a width of 400, a scale of 40 and x = 2 give CenterPoint.X = 200 - 80 = 120.
            CenterPoint = new Point((int)Math.Round(Width / 2.0 - x * ScaleX(Bounds)), (int)Math.Round(Height / 2.0 + y * ScaleY(Bounds)));
            Invalidate();
        }

        private double ViewCenterX
        {
            // The value now in the middle of the control, the inverse of CenterOn; Zoom and
            // FitView keep it when they leave an axis alone.
            get { return (Width / 2.0 - CenterPoint.X) / ScaleX(Bounds); }
        }

        private double ViewCenterY
        {
            get { return (CenterPoint.Y - Height / 2.0) / ScaleY(Bounds); }
        }

        /// <summary>
        /// Bounds the CenterPoint belongs to. The value then in the middle is kept in the middle of
        /// the current size (after a resize or an undo).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle OldBounds
        {
            get { return m_OldBounds; }
            set
            {
                m_OldBounds = value;
                Rescale();
            }
        }

        private void Rescale()
        {
            // The middle value is read with the scale of the old size and then centred at the new
            // size. Nothing happens when the size is unchanged, for instance after a pure move, or
            // when either size is zero.
            if (m_OldBounds.Width > 0 && m_OldBounds.Height > 0 && Width > 0 && Height > 0 && m_OldBounds.Size != Size)
            {
                double cx = (m_OldBounds.Width / 2.0 - CenterPoint.X) / ScaleX(m_OldBounds);
                double cy = (CenterPoint.Y - m_OldBounds.Height / 2.0) / ScaleY(m_OldBounds);
                CenterOn(cx, cy);
            }
            // A control shrunk to zero keeps its last real bounds, so the view comes back when it
            // grows again.
            if (Width > 0 && Height > 0)
                m_OldBounds = Bounds;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Rescale();
        }

        #endregion

        #region Zoom

        public void ZoomIn()
        {
            Zoom(ZoomFactor, ZoomFactor);
        }

        public void ZoomOut()
        {
            Zoom(1 / ZoomFactor, 1 / ZoomFactor);
        }

        public void ZoomOriginal()
        {
            // Multiplying by the reciprocals brings both zooms back to 1 while the middle value
            // stays in place.
            Zoom(1 / ZoomX, 1 / ZoomY);
        }

        private void Zoom(double fx, double fy)
        {
            // The middle value is read before the zooms change the scale and restored afterwards,
            // so zooming keeps the view centred on the same value.
            double cx = ViewCenterX, cy = ViewCenterY;
            ZoomX *= fx;
            ZoomY *= fy;
            CenterOn(cx, cy);
        }

        public void ZoomToFit()
        {
            FitView(true, true);
        }

        public void ZoomToFitX()
        {
            FitView(true, false);
        }

        public void ZoomToFitY()
        {
            FitView(false, true);
        }

        /// <summary>
        /// Zooms so that the points of the visible lists fill the view with a margin of 5 % on
        /// each side. An axis whose points all share one value is left as it is.
        /// </summary>
        private void FitView(bool fitX, bool fitY)
        {
            Dictionary<int, Color> lists = VisibleLists();
            // Seeded so that any point replaces them; if minX is still above maxX afterwards, no
            // visible point exists and the view is left unchanged.
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            foreach (DataRow row in LiveRows())
            {
                if (!lists.ContainsKey((int)row["ListID"]))
                    continue;
                double x = RowX(row), y = (double)row["Y"];
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
            if (minX > maxX)
                return;
            double cx = ViewCenterX, cy = ViewCenterY;
            if (fitX && maxX > minX)
            {
                // Chosen so that the span plus 10 % fills the width: points from 0 to 10 with
                // xRange 20 give ZoomX = 20 / 11 ≈ 1.82. The view then shows 11 units, with half a
                // unit (5 %) of margin on each side.
                ZoomX = xRange / ((maxX - minX) * 1.1);
                cx = (minX + maxX) / 2;
            }
            if (fitY && maxY > minY)
            {
                ZoomY = yRange / ((maxY - minY) * 1.1);
                cy = (minY + maxY) / 2;
            }
            CenterOn(cx, cy);
        }

        #endregion

        #region Values and text

        private double RowX(DataRow row)
        {
            // DateTime values are turned into doubles with clsDoubleConvert.Date2Double, so date
            // and number columns share one axis.
            if (row["X"] is DateTime)
                return clsDoubleConvert.Date2Double((DateTime)row["X"]);
            return (double)row["X"];
        }

        /// <summary>
        /// An invalid format string falls back to the default text instead of throwing while
        /// painting.
        /// </summary>
        private static string FormatNumber(double v, string format)
        {
            try
            {
                return v.ToString(format);
            }
            catch (FormatException)
            {
                return v.ToString();
            }
        }

        private string FormatX(double x)
        {
            if (XAxisDataType != AxisDataTypes.axDateTime)
                return FormatNumber(x, StringFormatX);
            // Outside the range of DateTime there is no date to show.
            if (x < -657434 || x > 2958465)
                return "";
            try
            {
                return clsDoubleConvert.Double2Date(x).ToString(StringFormatX);
            }
            catch (FormatException)
            {
                return clsDoubleConvert.Double2Date(x).ToString();
            }
        }

        private string FormatY(double y)
        {
            return FormatNumber(y, StringFormatY);
        }

        /// <summary>
        /// Rounds a value to the decimals that one pixel can tell apart, so a click gives 1.25 and
        /// not 1.2481203.
        /// </summary>
        private static double RoundToPixel(double v, double scale)
        {
            // The number of decimals comes from log10 of the pixels per unit: at 40 pixels per
            // unit log10 is about 1.6, giving 2 decimals, so 1.2481203 becomes 1.25. At 0.05
            // pixels per unit digits is -1 and the value is rounded to tens, so 123.4 becomes 120.
            // The floor of 1e-300 avoids the log of zero.
            int digits = (int)Math.Ceiling(Math.Log10(Math.Max(scale, 1e-300)));
            if (digits < 0)
            {
                double f = Math.Pow(10, -digits);
                return Math.Round(v / f) * f;
            }
            // Math.Round accepts at most 15 decimals, hence the cap.
            return Math.Round(v, Math.Min(digits, 15));
        }

        /// <summary>
        /// A grid step of 1, 2 or 5 times a power of ten; on a date axis of whole days, weeks,
        /// months or years once a step reaches a day.
        /// </summary>
        private double NiceStep(double raw, bool dates)
        {
            // From a raw step of 1 upwards, the first candidate not below the raw step is taken,
            // so 10 gives 14. Beyond 365.25 the numeric rule picks a multiple of it: 800 / 365.25
            // ≈ 2.19 rounds up to 5, giving 1826.25.
            if (dates && raw >= 1)
            {
                foreach (double d in new double[] { 1, 2, 7, 14, 30.4375, 91.3125, 182.625, 365.25 })
                {
                    if (d >= raw)
                        return d;
                }
                return 365.25 * NiceStep(raw / 365.25, false);
            }
            // e is the power of ten at or below raw and f lies in [1, 10): raw 0.37 gives e = 0.1
            // and f = 3.7, so the step is 0.5.
            double e = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / e;
            if (f <= 1) return e;
            if (f <= 2) return 2 * e;
            if (f <= 5) return 5 * e;
            return 10 * e;
        }

        #endregion

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A control narrower or lower than two pixels draws nothing.
            if (Width < 2 || Height < 2)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            DrawAxes(g);
            // The loop runs over a copy of the values, so a graph added or removed during drawing
            // does not disturb it.
            foreach (GraphBase graph in new List<GraphBase>(m_Graphs.Values))
            {
                if (!graph.Visible)
                    continue;
                // A graph still being calculated may fail to evaluate; it is drawn next time.
                try
                {
                    DrawGraph(g, graph);
                }
                catch (Exception)
                {
                }
            }
            // Points are drawn last so they stay on top of the curves.
            DrawPoints(g);
        }

        private void DrawAxes(Graphics g)
        {
            Rectangle b = Bounds;
            double sx = ScaleX(b), sy = ScaleY(b);
            bool dates = XAxisDataType == AxisDataTypes.axDateTime;
            // The visible value range: x0 at the left edge, x1 at the right, y0 at the bottom and
            // y1 at the top.
            double x0 = Client2PointX(0, b), x1 = Client2PointX(b.Width, b);
            double y0 = Client2PointY(b.Height, b), y1 = Client2PointY(0, b);

            // The axes run through the origin, or along the edge when the origin is out of view.
            float ax = Math.Max(0, Math.Min(b.Width - 1, ToClient(0, 0, b).X));
            float ay = Math.Max(0, Math.Min(b.Height - 1, ToClient(0, 0, b).Y));

            // The X step grows until the labels no longer overlap.
            double stepX = NiceStep(60 / sx, dates);
            // The first guess aims at about 60 pixels per step (at 40 pixels per unit, raw 1.5
            // gives 2). At most ten tries compare the wider of the first and last label, plus a
            // 16-pixel gap, with the step's width in pixels.
            for (int i = 0; i < 10; i++)
            {
                float w = Math.Max(g.MeasureString(FormatX(Math.Ceiling(x0 / stepX) * stepX), Font).Width, g.MeasureString(FormatX(Math.Floor(x1 / stepX) * stepX), Font).Width);
                if (w + 16 <= stepX * sx)
                    break;
                stepX = NiceStep(stepX * 1.5, dates);
            }
            // The Y step spans at least 40 pixels or two text lines, whichever is larger.
            double stepY = NiceStep(Math.Max(40, Font.Height * 2) / sy, false);

            using (Pen gridPen = new Pen(GridColor))
            using (Pen axisPen = new Pen(ForeColor))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                // The first line is the first multiple of the step at or right of the left edge,
                // so grid lines stay on round values while panning.
                for (double v = Math.Ceiling(x0 / stepX) * stepX; v <= x1; v += stepX)
                {
                    float px = ToClient(v, 0, b).X;
                    if (DrawGrid)
                        g.DrawLine(gridPen, px, 0, px, b.Height);
                    g.DrawLine(axisPen, px, ay - 3, px, ay + 3);
                    // Values within a billionth of a step of zero print as 0, so accumulated
                    // rounding such as 1e-17 never shows up as a label.
                    string s = FormatX(Math.Abs(v) < stepX * 1e-9 ? 0 : v);
                    SizeF size = g.MeasureString(s, Font);
                    // Labels go below the axis unless they would leave the bottom edge; then they
                    // go above it.
                    float ty = (ay + 4 + size.Height > b.Height) ? ay - 4 - size.Height : ay + 4;
                    // A label the edge would cut is left out.
                    if (px - size.Width / 2 >= 0 && px + size.Width / 2 <= b.Width)
                        g.DrawString(s, Font, textBrush, px - size.Width / 2, ty);
                }
                for (double v = Math.Ceiling(y0 / stepY) * stepY; v <= y1; v += stepY)
                {
                    float py = ToClient(0, v, b).Y;
                    if (DrawGrid)
                        g.DrawLine(gridPen, 0, py, b.Width, py);
                    g.DrawLine(axisPen, ax - 3, py, ax + 3, py);
                    // At zero no Y label is drawn; the X axis runs through that spot.
                    if (Math.Abs(v) < stepY * 1e-9)
                        continue;
                    string s = FormatY(v);
                    SizeF size = g.MeasureString(s, Font);
                    // Labels go left of the axis unless they would pass the left edge.
                    float tx = (ax - 4 - size.Width < 0) ? ax + 4 : ax - 4 - size.Width;
                    if (py - size.Height / 2 >= 0 && py + size.Height / 2 <= b.Height)
                        g.DrawString(s, Font, textBrush, tx, py - size.Height / 2);
                }
                // The axes are drawn after the grid so they lie on top of it.
                g.DrawLine(axisPen, 0, ay, b.Width, ay);
                g.DrawLine(axisPen, ax, 0, ax, b.Height);
            }
        }

        private void DrawPoints(Graphics g)
        {
            Dictionary<int, Color> lists = VisibleLists();
            // One brush per visible list is created per paint and disposed of at the end; rows of
            // any other list find no brush and are skipped.
            Dictionary<int, SolidBrush> brushes = new Dictionary<int, SolidBrush>();
            foreach (KeyValuePair<int, Color> list in lists)
                brushes[list.Key] = new SolidBrush(list.Value);

            foreach (DataRow row in LiveRows())
            {
                SolidBrush brush;
                if (!brushes.TryGetValue((int)row["ListID"], out brush))
                    continue;
                PointF p = ToClient(RowX(row), (double)row["Y"], Bounds);
                g.FillEllipse(brush, p.X - MarkerRadius, p.Y - MarkerRadius, 2 * MarkerRadius, 2 * MarkerRadius);
                // The caught point gets a black ring two pixels outside its marker.
                if (row == m_CatchedNode)
                    g.DrawEllipse(Pens.Black, p.X - MarkerRadius - 2, p.Y - MarkerRadius - 2, 2 * MarkerRadius + 4, 2 * MarkerRadius + 4);
            }
            foreach (SolidBrush brush in brushes.Values)
                brush.Dispose();
        }

        private void DrawGraph(Graphics g, GraphBase graph)
        {
            Rectangle b = Bounds;
            if (graph is IntegralBase)
            {
                DrawIntegral(g, (IntegralBase)graph);
            }
            else if (graph.GraphType != GraphTypes.gtSpecialPoints)
            {
                // Curves are unbounded unless a spline has extrapolation switched off; then only
                // its own X range is drawn.
                double min = double.MinValue, max = double.MaxValue;
                SplineBase spline = graph as SplineBase;
                if (spline != null && !spline.DrawExtrapolate)
                {
                    min = (double)spline.XMin;
                    max = (double)spline.XMax;
                }
                using (Pen pen = new Pen(graph.GraphColor, DefaultCurveWidth))
                {
                    List<PointF> line = new List<PointF>();
                    // The curve is sampled every second pixel. An undefined, infinite or
                    // out-of-range value ends the current piece, so a gap appears instead of a
                    // line across it.
                    for (int px = 0; px <= b.Width + 1; px += 2)
                    {
                        double x = Client2PointX(px, b);
                        double y = (x < min || x > max) ? double.NaN : (double)graph.FX(x);
                        if (double.IsNaN(y) || double.IsInfinity(y))
                        {
                            // DrawLine draws the piece collected so far and empties the list for
                            // the next piece.
                            DrawLine(g, pen, line);
                            continue;
                        }
                        line.Add(ToClient(x, y, b));
                    }
                    DrawLine(g, pen, line);
                }
            }

            // The graph's own points, such as special points, are drawn as 8-pixel dots whether or
            // not the graph has a curve.
            if (graph.Points == null)
                return;
            using (SolidBrush brush = new SolidBrush(graph.GraphColor))
            {
                foreach (GraphPoint gp in graph.Points)
                {
                    if (gp == null || gp.X == null || gp.Y == null)
                        continue;
                    PointF p = ToClient((double)gp.X, (double)gp.Y, b);
                    g.FillEllipse(brush, p.X - 4, p.Y - 4, 8, 8);
                    Guid guid;
                    // A point's key is its name unless it is still the GUID it was created with.
                    if (!string.IsNullOrEmpty(gp.Key) && !Guid.TryParse(gp.Key, out guid))
                        g.DrawString(gp.Key, Font, brush, p.X + 5, p.Y + 2);
                }
            }
        }

        private static void DrawLine(Graphics g, Pen pen, List<PointF> line)
        {
            // A single point forms no line; the list is cleared either way.
            if (line.Count > 1)
                g.DrawLines(pen, line.ToArray());
            line.Clear();
        }

        /// <summary>
        /// Fills the area between the lower curve FXYMin and the upper curve FXYMax from MinX to
        /// MaxX.
        /// </summary>
        private void DrawIntegral(Graphics g, IntegralBase graph)
        {
            if (graph.MinX == null || graph.MaxX == null || graph.MinX.X == null || graph.MaxX.X == null)
                return;
            Rectangle b = Bounds;
            // The range is clipped to the visible width plus two pixels, so far-off limits cost no
            // samples.
            double from = Math.Max((double)graph.MinX.X, Client2PointX(-2, b));
            double to = Math.Min((double)graph.MaxX.X, Client2PointX(b.Width + 2, b));
            if (to <= from)
                return;
            // About one sample per two pixels and at least 2: 10 units at 40 pixels per unit give
            // 200 samples.
            int n = Math.Max(2, (int)((to - from) * ScaleX(b) / 2));
            List<PointF> upper = new List<PointF>(), lower = new List<PointF>();
            for (int i = 0; i <= n; i++)
            {
                double x = from + (to - from) * i / n;
                upper.Add(ToClient(x, (double)graph.FXYMax(x), b));
                // The lower curve is built back to front, so after AddRange the polygon runs along
                // the upper curve left to right and back along the lower one, closing the outline.
                lower.Insert(0, ToClient(x, (double)graph.FXYMin(x), b));
            }
            upper.AddRange(lower);
            // An alpha of 96 lets the grid and curves show through the filled area.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, graph.GraphColor)))
            {
                g.FillPolygon(brush, upper.ToArray());
            }
        }

        #endregion

        #region Mouse

        /// <summary>
        /// Forgets the point being dragged; after an undo its row may be gone.
        /// </summary>
        public void ResetCatchedNode()
        {
            m_CatchedNode = null;
            m_NodeMoved = false;
        }

        /// <summary>
        /// The point of a visible list nearest to the pixel, within CatchRadius, or null.
        /// </summary>
        private DataRow FindNode(int px, int py)
        {
            Dictionary<int, Color> lists = VisibleLists();
            DataRow found = null;
            // Starting at the squared CatchRadius, only points within 6 pixels qualify. Because of
            // <=, the later of two equally near rows wins.
            double best = CatchRadius * CatchRadius;
            foreach (DataRow row in LiveRows())
            {
                if (!lists.ContainsKey((int)row["ListID"]))
                    continue;
                PointF p = ToClient(RowX(row), (double)row["Y"], Bounds);
                double d = (p.X - px) * (p.X - px) + (p.Y - py) * (p.Y - py);
                if (d <= best)
                {
                    best = d;
                    found = row;
                }
            }
            return found;
        }

        private void SetRowValues(DataRow row, int px, int py)
        {
            // Both values are rounded to what one pixel can resolve, so stored points carry no
            // spurious decimals.
            double x = RoundToPixel(Client2PointX(px, Bounds), ScaleX(Bounds));
            double y = RoundToPixel(Client2PointY(py, Bounds), ScaleY(Bounds));
            // On a date axis a point gets a whole day unless one pixel is less than an hour.
            if (XAxisDataType == AxisDataTypes.axDateTime)
                row["X"] = clsDoubleConvert.Double2Date(ScaleX(Bounds) < 24 ? Math.Round(x) : x);
            else
                row["X"] = x;
            row["Y"] = y;
        }

        private void OnBeforeItemChange()
        {
            if (BeforeItemChange != null)
                BeforeItemChange(this, EventArgs.Empty);
        }

        private void OnItemChanged()
        {
            if (ItemChanged != null)
                ItemChanged(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left || m_TBL == null)
                return;

            switch (EditMode)
            {
                case PlotterEditModes.editPaint:
                    // The new row takes the current list from the plotter's TableNewRow handler.
                    // A list holds one point per X, so a click on a taken X adds nothing.
                    DataRow row = m_TBL.NewRow();
                    SetRowValues(row, e.X, e.Y);
                    // The new row is not attached yet, so nothing changes if the check fails. Find
                    // looks up the table's primary key with the X and ListID values.
                    if (m_TBL.Rows.Find(new object[] { row["X"], row["ListID"] }) != null)
                        return;
                    // The undo snapshot is taken only once a row will really be added.
                    OnBeforeItemChange();
                    m_TBL.Rows.Add(row);
                    OnItemChanged();
                    break;
                case PlotterEditModes.editErase:
                    DataRow node = FindNode(e.X, e.Y);
                    if (node == null)
                        return;
                    OnBeforeItemChange();
                    // Removing the row raises RowDeleted, which repaints and reports the new
                    // count.
                    m_TBL.Rows.Remove(node);
                    OnItemChanged();
                    break;
                case PlotterEditModes.editMove:
                    // A click away from every point leaves no caught node; the repaint removes the
                    // old ring.
                    m_CatchedNode = FindNode(e.X, e.Y);
                    m_NodeMoved = false;
                    Invalidate();
                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Coordinates are reported on every move, whatever the mode or button.
            if (MouseCoordChanged != null)
                MouseCoordChanged(FormatX(Client2PointX(e.X, Bounds)), FormatY(Client2PointY(e.Y, Bounds)));

            if (EditMode != PlotterEditModes.editMove || m_CatchedNode == null || e.Button != MouseButtons.Left)
                return;
            // The row may have been deleted meanwhile, for instance by an undo; dragging it would
            // throw.
            if (m_CatchedNode.RowState == DataRowState.Deleted || m_CatchedNode.RowState == DataRowState.Detached)
            {
                ResetCatchedNode();
                return;
            }
            // The snapshot is taken at the first movement, so a plain click leaves no undo step.
            if (!m_NodeMoved)
            {
                OnBeforeItemChange();
                m_NodeMoved = true;
            }
            try
            {
                SetRowValues(m_CatchedNode, e.X, e.Y);
            }
            catch (ConstraintException)
            {
                // Another point of the list has this X already; the point stays where it was.
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // ItemChanged follows only a real move, pairing the BeforeItemChange raised at its
            // first step.
            if (m_CatchedNode != null && m_NodeMoved)
                OnItemChanged();
            // The caught node is always dropped on release, so a later move with the button held
            // does not drag it.
            ResetCatchedNode();
            Invalidate();
        }

        #endregion
    }
}
