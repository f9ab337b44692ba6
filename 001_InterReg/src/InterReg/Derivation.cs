/*
 * Approximates the first, second or third derivative of another graph by central differences
 * around X. It also finds that graph's extrema as the X values where its first derivative changes
 * sign. Derivation samples the referenced graph at four points spaced by a fraction of the
 * program's X range, so its step depends on that global range and not on the point itself.
 * Extreme_Pegasus builds a degree-1 Derivation on its source graph in Init, scans MinX..MaxX for
 * sign changes and refines each one with the Pegasus root finder. The stored points take their Y
 * from the source graph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Derivation : GraphBase
    {
        public string Graph1Key { get; set; }
        public Int32 DerivationDegree { get; set; }

        Real facx = 1E-8;
        Real LastMinX = 0;
        Real LastMaxX = 0;

        internal GraphBase Graph1;

        public Derivation()
        {
            DerivationDegree = 1;
            GraphType = GraphTypes.gtDerivation;
            GraphSubType = GraphSubTypes.gstDerivationDifferenceQuotient;
        }

        /// <summary>
        /// After loading only the key survives, so the source graph is looked up again in the
        /// loaded list.
        /// </summary>
        public override void FinalizeDeserialization(GraphList graphlist)
        {
            base.FinalizeDeserialization(graphlist);
            if (!string.IsNullOrEmpty(Graph1Key))
                Graph1 = FindGraphByKey(Graph1Key, graphlist);
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            if (Graph1 != null)
                Graph1Key = Graph1.Key;
            else
            {
                // Without a reference the key is resolved against the graphs of the main form's
                // current plotter. A missing plotter or an empty key leaves Graph1 null.
                ucPlotter plt = Program.fMainForm.CurrentPlotter;
                if (plt != null && !string.IsNullOrEmpty(Graph1Key))
                    Graph1 = FindGraphByKey(Graph1Key, plt.Graphs);
            }
        }

        /// <summary>
        /// Grows the step tenfold from 5E-10 until nine samples around X, spaced by that step,
        /// correlate linearly with abs(r) of at least 0.98. It also stops at 0.5, the first tenfold
        /// value not below 0.4, and returns that step.
        /// </summary>
        Real GetStepSize(Real X)
        {
            Real facx = 5E-11;
            Real[] xs = new Real[9];
            Real[] ys = new Real[9];
            Real C=0;
            while (C<0.98 && facx<0.4)
            {
                facx*=10;
                for (int i=0;i<9;i++)
                {
                    xs[i]=X+facx*(i-4);
                    ys[i] = Graph1.FX(xs[i]);
                }
                C = Real.Abs(correlation.pearsoncorrelation(ref xs, ref ys, 9));
            }
            return facx;
        }

        Real FX1(Real X)
        {
            Real re = (Real)Program.XRange() / 1E6;
            Real y1 = Graph1.FX(X - 3 * re);
            Real y2 = Graph1.FX(X - 1 * re);
            Real y3 = Graph1.FX(X + 1 * re);
            Real y4 = Graph1.FX(X + 3 * re);
            // This is a fourth-order central difference with nodes at ±re and ±3re, which means
            // spacing h = 2re. Dividing 1/(24re) by 2 gives the 1/(24h) the formula needs. A range
            // of 10 gives re = 1E-5.
            Real d = 1 / (24 * re) * (y1 - 27 * y2 + 27 * y3 - y4) / 2;
            return d;
        }

        Real FX2(Real X)
        {
            Real d =0;
            Real st = (Real)Program.XRange() / 100000;
            Real y1 = Graph1.FX(X - 3 * st);

            Real y2 = Graph1.FX(X - 1 * st);
            Real y3 = Graph1.FX(X + 1 * st);
            Real y4 = Graph1.FX(X + 3 * st);
            // The outer samples minus the inner samples equal 8·st²·f'' to leading order: f(x±3st)
            // adds 9st²f'' and f(x±st) adds st²f''. Hence the division by 2st² and then by 4. A
            // range of 10 gives st = 1E-4.
            d = ((1 / (2 * Real.Pow(st, 2))) * (y1 - y2 - y3 + y4) / 4);
          
            return d;
        }

        Real FX3(Real X)
        {
            Real st = (Real)Program.XRange() / 10000;
            Real y1 = Graph1.FX(X - 3 * st);
            Real y2 = Graph1.FX(X - 1 * st);
            Real y3 = Graph1.FX(X + 1 * st);
            Real y4 = Graph1.FX(X + 3 * st);
            // Third difference over the four points, 2st apart, divided by (2st)³; a range of 10
            // gives st = 1E-3.
            Real d = ((y4 - 3 * y3 + 3 * y2 - y1) / Real.Pow(2 * st, 3));
            return d;
        }

        public override Real FX(Real X)
        {
              // Degrees other than 1, 2 or 3 yield 0 for every X.
              switch (DerivationDegree)
              {
                  case 1:
                      return FX1(X);
                  case 2:
                      return FX2(X);
                  case 3:
                      return FX3(X);
                  default :
                      return 0;
              }
        }
    }

    /////////////////
    /// Pegasus
    ////////////////

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Extreme_Pegasus : CrossingBase
    {
        /// <summary>
        /// Created anew on each Init with the default degree 1, so the roots sought are those of
        /// the source graph's first derivative. Maxima and minima alike appear as sign changes.
        /// </summary>
        Derivation derivation;

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            // Only Graph1 is needed; Graph2 plays no part in the extremum search.
            if (Graph1 == null) return;
            derivation = new Derivation();
            derivation.Graph1 = Graph1;
            pegasus pg = new pegasus();
            pg.FX = new pegasus.FXdelegate(FXDelegate);

            Real X1 = MinX;

            int info = 1;
            List<GraphPoint> points = new List<GraphPoint>();

            Real prec = (Real)1E-9;
            // The same 10000-step grid as the crossing search applies, and MinX = MaxX gives no
            // points.
            Real step = (MaxX - MinX) / 10000 ;

            Real ak = MinX;
            Real bk = ak + step;
            while (bk < MaxX + step / 2)
            {
                if (Real.Sign(FXDelegate(ak)) != Real.Sign(FXDelegate(bk)))
                {
                    X1 = pg.calcroot(ak, bk, prec, maxiter, ref info);
                    if (info > 0)
                        points.Add(new GraphPoint(X1, Graph1.FX(X1)));
                }
                ak = bk;
                bk += step;
            }

            this.Points = points.ToArray();
            NamePoints();
            // Only this reference is dropped. The derivation still holds the source graph until
            // the next Init replaces it.
            Graph1 = null;
        }

        public Real FXDelegate(Real X)
        {
            return derivation.FX(X);
        }

        public override string FXTherm()
        {
            string res = Properties.Resources.M012 + ":" + "\r\n";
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
                res += ", " + MPHelpers.RoundSignificant(gp.Y).ToString(StringFormatY) + "\r\n";
            }
            return res;
        }
    }
}
