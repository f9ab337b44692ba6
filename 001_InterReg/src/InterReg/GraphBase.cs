using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Xml.Serialization;

namespace InterReg
{
    /// <summary>
    /// Base of every plotted result. Graphs are written to the project file with XmlSerializer:
    /// references to other graphs and points are kept as keys and resolved again in
    /// FinalizeDeserialization.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(PlotFunction))]
    [XmlInclude(typeof(Evaluator)), XmlInclude(typeof(Eval_LM)), XmlInclude(typeof(Eval_LBFGS)), XmlInclude(typeof(Eval_Genetic))]
    [XmlInclude(typeof(SplineBase)), XmlInclude(typeof(Spline_Linear)), XmlInclude(typeof(Spline_Akima)), XmlInclude(typeof(Spline_BSpline))]
    [XmlInclude(typeof(Derivation)), XmlInclude(typeof(Tangent))]
    [XmlInclude(typeof(IntegralBase)), XmlInclude(typeof(Integral_Romberg)), XmlInclude(typeof(Integral_Simpson))]
    [XmlInclude(typeof(CrossingBase)), XmlInclude(typeof(Crossings_Pegasus)), XmlInclude(typeof(ZeroCross_Pegasus))]
    [XmlInclude(typeof(Extreme_Pegasus)), XmlInclude(typeof(Inflection_Pegasus))]
    [XmlInclude(typeof(MedianBase))]
    [XmlInclude(typeof(CalculateSingleResultBase)), XmlInclude(typeof(Correl_Pearson)), XmlInclude(typeof(Correl_Spearman)), XmlInclude(typeof(Stats_Moments))]
    public class GraphBase
    {
        /// <summary>
        /// Unique id: key in GraphList and in the Graphs table.
        /// </summary>
        public string Key { get; set; }

        public string GraphDescription { get; set; }

        [XmlIgnore]
        public Color GraphColor { get; set; }

        /// <summary>
        /// GraphColor as text for the project file.
        /// </summary>
        [Browsable(false)]
        [XmlElement("GraphColor")]
        public string GraphColorXml
        {
            get { return XmlHelpers.SerializeColor(GraphColor); }
            set { GraphColor = XmlHelpers.DeserializeColor(value, Color.Black); }
        }

        public bool Visible { get; set; }

        /// <summary>
        /// Point list the graph is computed from; 0 means the list current in the point editor.
        /// </summary>
        public int ListID { get; set; }

        public GraphTypes GraphType { get; set; }
        public GraphSubTypes GraphSubType { get; set; }
        public AxisDataTypes XAxisDataType { get; set; }
        public string StringFormatX { get; set; }
        public string StringFormatY { get; set; }

        /// <summary>
        /// The result is valid. Subclasses clear it when a calculation fails.
        /// </summary>
        public bool HasResult { get; set; }

        /// <summary>
        /// FX may be evaluated at a typed X (ucEvaluator).
        /// </summary>
        public bool CanEvaluate { get; set; }

        protected bool m_SupportsThreaded = false;
        /// <summary>
        /// Init may run on a worker thread (ucGraphList.RecalculateGraph).
        /// </summary>
        public bool SupportsThreaded
        {
            get { return m_SupportsThreaded; }
        }

        /// <summary>
        /// Set to stop a running calculation; Init clears it.
        /// </summary>
        [NonSerialized]
        internal bool bCancel = false;

        // Points of the list, loaded by the subclass Init
        [NonSerialized]
        internal int rowcount = 0;
        [NonSerialized]
        internal Real[] pointsX;
        [NonSerialized]
        internal Real[] pointsY;

        [NonSerialized]
        internal correlation correlation = new correlation();

        protected Real[] m_Coefficients = null;
        public Real[] Coefficients
        {
            get { return m_Coefficients; }
            set { m_Coefficients = value; }
        }

        /// <summary>
        /// Special points (crossings, extremes, inflections, zeros, tangent point).
        /// </summary>
        public GraphPoint[] Points { get; set; }

        public GraphBase()
        {
            Key = Guid.NewGuid().ToString();
            GraphDescription = "";
            GraphColor = Color.Black;
            Visible = true;
            ListID = 0;
            XAxisDataType = AxisDataTypes.axNumeric;
            StringFormatX = "G";
            StringFormatY = "G";
            HasResult = true;
            CanEvaluate = true;
            Points = new GraphPoint[0];
        }

        /// <summary>
        /// Stores the list and takes axis type and formats from the current plotter, whose Points
        /// table DT is. DT may be null with listID 0 (CrossingBase.Init()).
        /// </summary>
        public virtual void Init(DataTable DT, int listID)
        {
            ListID = listID;
            bCancel = false;
            ucPlotter plotter = Program.fMainForm == null ? null : Program.fMainForm.CurrentPlotter;
            if (plotter != null)
            {
                XAxisDataType = plotter.XAxisDataType;
                StringFormatX = plotter.StringFormatX;
                StringFormatY = plotter.StringFormatY;
            }
        }

        /// <summary>
        /// Called for every graph after a project is loaded; subclasses re-link graphs by key.
        /// </summary>
        public virtual void FinalizeDeserialization(GraphList graphlist)
        {
            if (Points == null) Points = new GraphPoint[0];
        }

        public virtual Real FX(Real X)
        {
            return (Real)0;
        }

        public virtual string FXTherm()
        {
            return "";
        }

        public GraphBase FindGraphByKey(string key, GraphList list)
        {
            if (string.IsNullOrEmpty(key) || list == null || !list.ContainsKey(key)) return null;
            return list[key];
        }

        /// <summary>
        /// Looks the key up in the graphs of the current plotter.
        /// </summary>
        public GraphBase FindGraphByKey(string key)
        {
            if (Program.fMainForm == null || Program.fMainForm.CurrentPlotter == null) return null;
            return FindGraphByKey(key, Program.fMainForm.CurrentPlotter.Graphs);
        }

        /// <summary>
        /// Searches the special points of every graph in the list.
        /// </summary>
        public GraphPoint FindPointByKey(string key, GraphList list)
        {
            if (string.IsNullOrEmpty(key) || list == null) return null;
            foreach (GraphBase g in list.Values)
            {
                if (g.Points == null) continue;
                foreach (GraphPoint p in g.Points)
                    if (p.Key == key) return p;
            }
            return null;
        }

        /// <summary>
        /// Gives each special point a readable key, e.g. "F(X) = x^2 #1". A key that is not a GUID
        /// is shown as the point's name (frmTangent, frmIntegralOptions) and found again by
        /// FindPointByKey after a recalculation.
        /// </summary>
        public void NamePoints()
        {
            if (Points == null) return;
            for (int i = 0; i < Points.Length; i++)
                Points[i].Key = GraphDescription + " #" + (i + 1).ToString();
        }
    }
}
