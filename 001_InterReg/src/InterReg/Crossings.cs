/*
 * Finds where one graph crosses another, and the shared value there. It scans a fixed X interval
 * for sign changes of the difference between the graphs and refines each change with a Pegasus
 * root finder. CrossingBase holds each source graph both as a reference and as a string key, so
 * Init can recover either one from the other. Crossings_Pegasus runs the search inside Init,
 * stores the points it finds, then drops the graph references and keeps only the keys. FXTherm
 * turns the stored points into a text list.
 */
using InterReg.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;


namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CrossingBase : GraphBase
    {
        public string Graph1Key { get; set; }
        public string Graph2Key { get; set; }
        public Real MinX { get; set; }
        public Real MaxX { get; set; } 
        internal GraphBase Graph1;
        internal GraphBase Graph2;

        internal Real epsg = AP.Math.MachineEpsilon;
        internal Real epsf = AP.Math.MachineEpsilon;
        internal Real epsx = AP.Math.MachineEpsilon;
        internal int maxiter = Program.MaxIter;

        public CrossingBase()
        {
            GraphType = GraphTypes.gtSpecialPoints;
            GraphSubType = GraphSubTypes.gstZeroCrossings;
            CanEvaluate = false;
            MinX = 0;
            MaxX = 0;
        }

        public virtual void Init()
        {
            Init(null, 0);
        }

        /// <summary>
        /// A reference that is already set wins and overwrites the stored key. The key is looked up
        /// only when no reference is set, and an empty key leaves that graph null.
        /// </summary>
        public override void Init(DataTable DT, int listID)
        {
           
            base.Init(DT, listID);
           
            if (Graph1 != null) 
                Graph1Key=Graph1.Key;
            else if (!string.IsNullOrEmpty(Graph1Key))
                Graph1 = FindGraphByKey(Graph1Key);

            if (Graph2 != null)
                Graph2Key = Graph2.Key;
            else if (!string.IsNullOrEmpty(Graph2Key))
                Graph2 = FindGraphByKey(Graph2Key);
        }
    }

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Crossings_Pegasus : CrossingBase
    {
        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);

            // Without both graphs no search runs, and Points keeps whatever it held before.
            if (Graph1 == null || Graph2 == null) return;

            pegasus pg = new pegasus();
            pg.FX = new pegasus.FXdelegate(FXDelegate);

            Real X1 = MinX;

            int info = 1;
            List<GraphPoint> points = new List<GraphPoint>();

            Real prec = (Real)1E-9;
            // The interval is cut into 10000 steps, so MinX 0 and MaxX 10 give a step of 0.001.
            // With the default MinX = MaxX = 0 the step is 0, the loop test 0 < 0 fails and no
            // points are found; the same happens when MaxX is below MinX.
            Real step =(MaxX-MinX)/10000 ;

            Real ak = MinX;
            Real bk = ak + step;
            // The half step of slack keeps the last interval, which ends near MaxX, even after
            // rounding in the repeated additions.
            while (bk < MaxX + step / 2)
            {
                if (Real.Sign(FXDelegate(ak)) != Real.Sign(FXDelegate(bk)))
                {
                    X1 = pg.calcroot(ak, bk, prec, maxiter, ref info);
                    // A root is kept only when info reports success. Its Y comes from Graph1
                    // because both graphs agree at a crossing.
                    if (info > 0)
                        points.Add(new GraphPoint(X1, Graph1.FX(X1)));
                }
                ak = bk;
                bk += step;
            }

            this.Points = points.ToArray();
            NamePoints();
            // Only the keys stay set, so a later Init resolves the graphs again.
            Graph1 = null;
            Graph2 = null;
        }

        /// <summary>
        /// This is zero exactly where the graphs meet, and its sign shows which graph lies above
        /// the other.
        /// </summary>
        public Real FXDelegate(Real X)
        {
            return Graph2.FX(X) - Graph1.FX(X);
        }

        /// <summary>
        /// Lists each point on its own line as X, Y with significant-digit rounding. On a date axis
        /// X is printed as a date, and any other axis type gets no X text.
        /// </summary>
        public override string FXTherm()
        {
            string res = Resources.IntersectionPoints + ":" + "\r\n";
            foreach (GraphPoint gp in Points)
            {
                switch (XAxisDataType)
                {
                    case AxisDataTypes.axNumeric:
                        res += MPHelpers.RoundSignificant(gp.X).ToString(StringFormatX);
                        break;
                    case AxisDataTypes.axDateTime:
                        res += clsDoubleConvert.Double2Date(gp.X).ToString(StringFormatX);
                        break;
                }
                res += ", "+ MPHelpers.RoundSignificant(gp.Y).ToString(StringFormatY) + "\r\n";
            }
            return res;
        }
    }
}
