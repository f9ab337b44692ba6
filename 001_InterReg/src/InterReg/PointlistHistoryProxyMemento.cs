using System;
using System.Data;

using GenericUndoRedo;

namespace InterReg
{
    /// <summary>
    /// One undo step: a deep copy of a PointlistHistoryProxy, taken before a point edit.
    /// </summary>
    public class PointlistHistoryProxyMemento : IMemento<IPointlistHistoryProxy>
    {
        private readonly PointlistHistoryProxy state = new PointlistHistoryProxy();

        public PointlistHistoryProxyMemento(PointlistHistoryProxy proxy)
        {
            CopyValues(proxy, state);
        }

        /// <summary>
        /// Writes the stored state into the target's proxy and returns the memento of the state it
        /// replaces, for redo.
        /// </summary>
        public IMemento<IPointlistHistoryProxy> Restore(IPointlistHistoryProxy target)
        {
            var inverse = new PointlistHistoryProxyMemento(target.PointlistHistoryProxy);
            CopyValues(state, target.PointlistHistoryProxy);
            return inverse;
        }

        // Tables are copied with their rows, so later edits of the source leave the copy as it was.
        private static void CopyValues(PointlistHistoryProxy from, PointlistHistoryProxy to)
        {
            to.Modified = from.Modified;
            to.XMin = from.XMin;
            to.XMax = from.XMax;
            to.YMin = from.YMin;
            to.YMax = from.YMax;
            to.xRange = from.xRange;
            to.yRange = from.yRange;
            to.ZoomX = from.ZoomX;
            to.ZoomY = from.ZoomY;
            to.CenterPoint = from.CenterPoint;
            to.Bounds = from.Bounds;
            to.Points = from.Points == null ? null : from.Points.Copy();
            to.PointLists = from.PointLists == null ? null : from.PointLists.Copy();
            to.SelectedListID = from.SelectedListID;
        }
    }
}
