/*
 * Finds the zero crossings of a referenced graph between MinX and MaxX. Init walks the range in
 * 10000 equal steps. Wherever FXDelegate changes sign between two neighbouring points, it asks a
 * Pegasus root finder for the root in that interval and keeps it as a point with Y = 0. FXTherm
 * lists the X values found, one per line.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;

using InterReg.Properties;
namespace InterReg
{

    // Variable definition.

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class ZeroCross_Pegasus : CrossingBase
    {
        public ZeroCross_Pegasus()
        {
            GraphSubType = GraphSubTypes.gstZeroCrossings;
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            if (Graph1 == null)
                return;

            CanEvaluate = false;

            pegasus p = new pegasus();
            p.FX = FXDelegate;

            Real root = MinX;
            int info = 1;
            var li = new List<GraphPoint>();

            Real eps = new Real("0.000000001");

            // For MinX = 0 and MaxX = 10 the step is 0.001, and each sign change between
            // neighbouring points yields at most one root.
            Real step = (MaxX - MinX) / 10000;
            Real x0 = MinX;
            Real x1 = x0 + step;
            // Adding half a step makes sure the last interval, ending at MaxX, is still scanned
            // even if rounding leaves x1 slightly above MaxX.
            while (x1 < MaxX + step / 2)
            {
    
                if (Real.Sign(FXDelegate(x0)) != Real.Sign(FXDelegate(x1)))
                {

                    root = p.calcroot(x0, x1, eps, maxiter, ref info);
                    // A root is kept only when info is positive. It is stored as a double with Y
                    // = 0.
                    if (info > 0)
                        li.Add( new GraphPoint( root.DoubleValue,0)  );

                }
                x0 = x1;
                x1 = x1 + step;
            }
            Points = li.ToArray();
            NamePoints();

            // The graph reference is released after the scan, while the found points remain.
            Graph1 = null;

        }

        /// <summary>
        /// Both the sign scan and the root search call this method, so an override changes the
        /// function whose zeros are sought.
        /// </summary>
        public virtual Real FXDelegate(Real X)
        {
            return Graph1.FX(X);
        }

        // F(X) userdefined therm
        public override string FXTherm()
        {

            string S = InterReg.Properties.Resources.M011 + ":" + "\r\n";

            foreach (GraphPoint gp in Points)
            {
                switch (XAxisDataType)
                {
                    case AxisDataTypes.axNumeric:
                        {
                            // Numeric X values are printed with nine significant digits.
                            S += MPHelpers.RoundSignificant(gp.X, 9).ToString(StringFormatX);
                            break;
                        }

                    case AxisDataTypes.axDateTime:
                        {
                            S += clsDoubleConvert.Double2Date(gp.X).ToString(StringFormatX);
                            break;
                        }
                }

                S += "\r\n";
            }

            return S;
        }

    }

}
