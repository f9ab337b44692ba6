using System;
using System.Data;
using System.Drawing;

namespace InterReg
{
    /// <summary>
    /// Subject of the point-list undo history (ucPlotter).
    /// </summary>
    public interface IPointlistHistoryProxy
    {
        PointlistHistoryProxy PointlistHistoryProxy { get; set; }
    }

    /// <summary>
    /// State of a plotter that undo brings back: the point tables and the view. ucPlotter fills
    /// it with its live tables; PointlistHistoryProxyMemento keeps copies.
    /// </summary>
    public class PointlistHistoryProxy : IDisposable
    {
        public bool Modified { get; set; }

        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }

        public double xRange { get; set; }
        public double yRange { get; set; }
        public double ZoomX { get; set; }
        public double ZoomY { get; set; }
        public Point CenterPoint { get; set; }
        public Rectangle Bounds { get; set; }

        public DataTable Points { get; set; }
        public DataTable PointLists { get; set; }

        public int SelectedListID { get; set; }

        /// <summary>
        /// Only drops the tables: they may be the plotter's live tables, which the DataSet owns.
        /// </summary>
        public void Dispose()
        {
            Points = null;
            PointLists = null;
        }
    }
}
