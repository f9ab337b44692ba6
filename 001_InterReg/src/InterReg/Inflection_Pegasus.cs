/*
 * Finds the inflection points of Graph1 between MinX and MaxX. The second derivative is sampled on
 * a 10000-step grid, every sign change brackets a root, and the pegasus solver refines that root
 * against FXDelegate. Each root found becomes a point carrying Graph1's own y value. The points
 * are then named and the link to Graph1 is dropped. FXTherm lists the stored points as text.
 */
using System;
using System.Collections.Generic;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Inflection_Pegasus : CrossingBase
    {
        Derivation derivation;

        public override void Init(System.Data.DataTable DT, int listID)
        {
            base.Init(DT, listID);

            // Without a source graph nothing is computed and Points is left unchanged.
            if (this.Graph1 == null) return;

            derivation = new Derivation();
            derivation.Graph1 = this.Graph1;
            // Degree 2 makes FXDelegate return the second derivative, whose zeros are the
            // inflection candidates.
            derivation.DerivationDegree = 2;

            pegasus p = new pegasus();
            p.FX = new pegasus.FXdelegate(this.FXDelegate);
            Real ret = this.MinX;
            int info = 1;

            System.Collections.Generic.List<GraphPoint> Points = new List<GraphPoint>();
            Real tol = 0.000000001;
            // E.g. MinX 0 and MaxX 50 give steps of 0.005.
            Real Intervall = (this.MaxX - this.MinX) / 10000;
            Real X1 = this.MinX;

            Real X2 = X1 + Intervall;
            // Half a step beyond MaxX lets the last interval, which ends on MaxX, be checked too.
            while (X2 < this.MaxX + Intervall / 2)
            {
                // A derivative of exactly 0 has sign 0, so it differs from the signs of both
                // neighbors and brackets both adjacent intervals.
                if (Real.Sign(FXDelegate(X1)) != Real.Sign(FXDelegate(X2)))
                {
                    ret = p.calcroot(X1, X2, tol, maxiter, ref info);
                    // info > 0 marks a converged root. The stored y is Graph1's value, not the
                    // derivative's.
                    if (info > 0) Points.Add(new GraphPoint(ret, Graph1.FX(ret)));
                }
                X1 = X2;
                X2 += Intervall;
            }

            this.Points = Points.ToArray();
            NamePoints();
            
            //Wir benötigen dieses Graph nicht mehr, deswegen löschen
            this.Graph1 = null;
        }

        public Real FXDelegate(Real X)
        {
            return derivation.FX(X);
        }

        /// <summary>
        /// Writes one line per point: x as a number or a date depending on XAxisDataType, then y
        /// rounded to significant digits. Any other axis type writes only the y part.
        /// </summary>
        public override string FXTherm()
        {
            string ret;

            ret = Properties.Resources.M013 + ":\r\n";

            foreach (GraphPoint GP in Points)
            {
                switch (this.XAxisDataType)
                {
                    case AxisDataTypes.axNumeric:
                        ret += MPHelpers.RoundSignificant(GP.X).ToString(this.StringFormatX);
                        break;
                    case AxisDataTypes.axDateTime:
                        ret += clsDoubleConvert.Double2Date(GP.X).ToString(this.StringFormatX);
                        break;
                }                
                ret += ", " + MPHelpers.RoundSignificant(GP.Y).ToString(this.StringFormatY) + "\r\n";
            }
            return ret;
        }
    }//End Of Class

}// end of namespace
