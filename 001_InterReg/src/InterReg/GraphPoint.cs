/*
 * Holds one X,Y point with a string key. Every constructor gives the point a fresh GUID key, so
 * points with equal coordinates still have distinct keys.
 */
using System;
using System.ComponentModel;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GraphPoint
    {
        public Real X { get; set; }
        public Real Y { get; set; }
        public string Key { get; set; }

        public GraphPoint()
        {
            Key = Guid.NewGuid().ToString();
        }

        public GraphPoint(Double x, Double y)
        {
            Key = Guid.NewGuid().ToString();
            this.X = x;
            this.Y = y;
        }

        public GraphPoint(Real x, Real y)
        {
            Key = Guid.NewGuid().ToString();
            this.X = x;
            this.Y = y;
        }
    }
}
