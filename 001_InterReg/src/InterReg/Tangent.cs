/*
 * Draws the tangent line of another graph at a chosen point. Init resolves the referenced graph
 * and point from their keys and takes the slope from a first-degree Derivation of that graph. It
 * then computes the intercept and stores one point and a description. FX evaluates the resulting
 * straight line. The keys kept next to the references let a deserialized tangent find its graph
 * and point again.
 */
using System;
using System.Data;
using System.ComponentModel;

using InterReg.Properties;
namespace InterReg
{
    // Variable definition.

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class Tangent : GraphBase
    {

        /// <summary>
        /// Reference to the graph being touched. Init clears it after use, so later lookups depend
        /// on Graph1Key.
        /// </summary>
        internal GraphBase Graph1 = null;

        public Real pX { get; set; }
        public Real pA { get; set; }
        public Real pY { get; set; }
        public Real pB { get; set; }

        public string Description { get; set; } 

        // Berührungspunkt. Finale Instanz existiert im ucPlotter.Graphs. Für das Serialisieren und Deserialisieren ist hier eine zweite, nicht referenzielle Insanz gelistet
        public string Graph1Key { get; set; }


        public GraphPoint PointX { get; set; } = new GraphPoint();
        public string PointXKey { get; set; } = null;

        public Tangent()
        {
            Description = "";
            pX = new Real("0.0");
            pA = new Real("0.0");
            pY = new Real("0.0");
            pB = new Real("0.0");
            PointX = new GraphPoint();
            PointXKey = null;
            GraphType = GraphTypes.gtTangent;
            GraphSubType = GraphSubTypes.gstTangent;
        }

        // fertige dieses Objekt durch Setzen benötigter Werte in der deserialisierten GraphBase
        public override void FinalizeDeserialization(GraphList graphlist)
        {
            base.FinalizeDeserialization(graphlist);
            // Rebinds Graph1 and PointX to the instances in the restored graph list.
            InitData(graphlist);
        }


        // Stellt sicher, dass alle referenziellen Zeiger korrekt gesetzt sind, da dieses Objekt ggf. deserialisiert wurde
        private void InitData(GraphList graphlist)
        {
            // Stellt sicher, dass die Instanzen in der Graphenliste die referenzierten Instanzen in diesem Objekt sind

            if (Graph1 != null)
            {
                // A live reference takes priority and refreshes the key. Only when no reference is
                // set is the key used to look the graph up.
                Graph1Key = Graph1.Key;
            }
            else if (!string.IsNullOrEmpty(Graph1Key))
            {
                Graph1 = FindGraphByKey(Graph1Key, graphlist);
            }

            if (!string.IsNullOrEmpty(PointXKey))
            {
                GraphPoint p;
                p = FindPointByKey(PointXKey, graphlist);
                if (p != null)
                {
                    // A point found by key replaces the local copy, so the tangent follows the
                    // point instance from the graph list. If none is found, the current PointX
                    // stays.
                    PointX = p;
                }
            }

            if (PointX != null)
            {
                // Keeps the key in step with whichever point is now in use.
                PointXKey = PointX.Key;
            }

        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            var plotter = Program.fMainForm.CurrentPlotter;
            if (plotter != null)
            {
                // The lookup has to run before Graph1 is checked, because after an earlier Init
                // Graph1 is null and only its key remains.
                InitData(plotter.Graphs);
            }

            if (PointX == null || Graph1 == null)
                return;

            Description = Graph1.GraphDescription;

            var D = new Derivation();
            D.Graph1 = Graph1;
            D.XAxisDataType = XAxisDataType;
            D.DerivationDegree = 1;

            pX = PointX.X;
            // pA is the first derivative at PointX.X and pB is the intercept. For f(x) = x² at x =
            // 3 this gives pA = 6, pY = 9 and pB = 9 − 6·3 = −9, so the line is y = 6x − 9.
            pA = D.FX(PointX.X);
            pY = Graph1.FX(PointX.X);
            pB = pY - (pA * pX);

            Points = new GraphPoint[] { new GraphPoint(pX, pY) };

            GraphDescription = GetGraphDescription();
            HasResult = true;

            // The reference is dropped once the line is computed; Graph1Key keeps the link.
            Graph1 = null;

        }

        public override Real FX(Real X)
        {
            // The straight line through (pX, pY) with slope pA.
            return pA * X + pB;
        }

        // Returns the GraphDescription
        private string GetGraphDescription()
        {
            string dsc = Resources.TangentDescription;
            dsc = string.Format(dsc, Description);
            // Numeric positions are shown with six significant digits; date positions are
            // formatted with StringFormatX.
            if (XAxisDataType == AxisDataTypes.axNumeric)
                dsc += MPHelpers.RoundSignificant(pX.DoubleValue, 6).ToString(StringFormatX);
            else
            {
                var d = clsDoubleConvert.Double2Date(pX.DoubleValue);
                dsc += d.ToString(StringFormatX);
            }
            return dsc;
        }

        public override string FXTherm()
        {
            var therm = "F(X) = " + MPHelpers.RealToString(pA) + " * x + " + MPHelpers.RealToString(pB);
            // A negative intercept is written as a subtraction, so "2 * x + -3" becomes "2 * x -
            // 3".
            therm = therm.Replace("+ -", "- ");
            therm = therm.Replace("- -", "+ ");
            return therm;
        }

    }

}
