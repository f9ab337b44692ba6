/*
 * Fits a function with adjustable coefficients to one list of data points. Evaluator.Init copies
 * that list's rows into 1-based X and Y arrays, converting dates to numbers, and clears any
 * previous coefficients; AbsoluteError and FXTherm then judge and describe the fit. Eval_Genetic
 * runs a genetic search over the coefficients inside Init and scores each genome with FQS. After
 * every generation it copies the current best into Coefficients and redraws the plot, so progress
 * shows while the search runs.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.ComponentModel;

using InterReg.Genetic;
using System.Windows.Forms;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Evaluator : GraphBase
    {
        /// <summary>
        /// Index 0 is left at 0 and indices 1..Degree start at 1, matching the 1-based coefficient
        /// layout.
        /// </summary>
        internal Real[] CoeffTemp;
        /// <summary>
        /// Scratch coefficients filled by FQS; it is allocated only for the duration of the genetic
        /// search.
        /// </summary>
        internal Real[] ktmp;
        
        internal Real[] gradients;

        public InterRegFunction FXFunction { get; set; }

        internal Real epsg = AP.Math.MachineEpsilon;
        internal Real epsf = AP.Math.MachineEpsilon;
        internal Real epsx = AP.Math.MachineEpsilon;
        internal int maxiter = Program.MaxIter;


        public Evaluator()
        {
            FXFunction = new InterRegFunction();
            GraphColor = Color.Blue;
            GraphType = GraphTypes.gtRegression;
        }

        public override void FinalizeDeserialization(GraphList graphlist)
        {
            base.FinalizeDeserialization(graphlist);
            FXFunction.SetFunction(FXFunction.FunctionType, FXFunction.PredefinedFunction);
        }


        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);

            DataRow[] drs = DT.Select("ListID=" + ListID.ToString());
            rowcount = drs.Length;
            // Slot 0 stays 0 and the rows go to 1..rowcount, so 3 rows give arrays of length 4.
            // Loops over the points therefore start at 1.
            pointsX = new Real[rowcount + 1];
            pointsY = new Real[rowcount + 1];
            DataRow dr;
            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    dr = drs[i];
                    pointsX[i + 1] = clsDoubleConvert.Date2Double((DateTime)dr["X"]);
                    pointsY[i + 1] = (Double)dr["Y"];
                }
            }
            else
                for (int i = 0; i < drs.Length; i++)
                {
                    dr = drs[i];
                    pointsX[i + 1] = (Double)dr["X"];
                    pointsY[i + 1] = (Double)dr["Y"];
                }
            // Old coefficients are cleared, so Eval_Genetic.FX returns 0 and FXTherm returns empty
            // text until a new fit is made.
            Coefficients = null;
            CoeffTemp = new Real[FXFunction.Degree + 1];
            for (int i = 1; i < CoeffTemp.Length; i++) CoeffTemp[i] = 1;
            FXFunction.NumberOfPoints = rowcount;
        }

        public virtual Real AbsoluteError()
        {
            Real res = 0;
            // Sums abs(FX - Y) over slots 1..rowcount. For points (1,2) and (2,3) with FX(x) = x
            // the result is 2.
            for (int i = 1; i < pointsX.Length; i++)
                res += Real.Abs(FX(pointsX[i]) - pointsY[i]);
            return res;
        }

        public override string FXTherm()
        {
            if (m_Coefficients == null) return "";
            return FXFunction.Therm(m_Coefficients) + "\r\n\r\n" + Properties.Resources.AbsErr + ": " + MPHelpers.RealToString(AbsoluteError());
        }
       
    }

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Eval_Genetic : Evaluator
    {
        
        public override void Init(DataTable DT, int ListID)
        {

            base.Init(DT, ListID);
            GraphSubType = GraphSubTypes.gstGenetic;
            ktmp = new Real[FXFunction.Degree + 1];
            GA ga = new GA();
            // The graph is added to the plotter before the search so the redraw after each
            // generation can show it.
            Program.fMainForm.CurrentPlotter.AddGraph(this, true);

            Coefficients = new Real[FXFunction.Degree + 1];
            ga.MutationRate = 1;
            // Genome entry i maps to coefficient i + 1, so a genome of length Degree fills slots
            // 1..Degree.
            ga.GenomeSize = FXFunction.Degree;
            ga.PopulationSize = 500;
            ga.Generations = 10000;
            ga.GenerationCalculated += new GA.GenerationCalculatedEventHandler(ga_GenerationCalculated);
            ga.FitnessFunction = new GAFunction(FQS);
            ga.Elitism = true;
            ga.Go();
            double best;
            double[] genome;
            ga.GetBest(out genome, out best);
            for (int i = 0; i < genome.Length; i++)
                Coefficients[i + 1] = genome[i];
            ktmp = null;
            HasResult = true;
        }

        void ga_GenerationCalculated(GA ga, ref bool Cancel)
        {
            double[] genome;
            double best;
            ga.GetBest(out genome, out best);
            // An error-free fit, fitness 100 (FQS), is treated as reached and stops the search early.
            if (Math.Abs(best - 100) < AP.Math.MachineEpsilon)
                {
                    Cancel = true;
                    return;
                }
            for (int i = 0; i < genome.Length; i++)
                Coefficients[i + 1] = genome[i];
            Program.fMainForm.CurrentPlotter.InvalidatePlot();
            // Cancel is taken from bCancel only after the pending UI messages have been processed.
            Application.DoEvents();
            Cancel = bCancel;
        }
      
        public double FQS(double[] k)
        {
            int num = pointsX.Length;
            for (int i = 0; i < k.Length; i++)
                ktmp[i + 1] = k[i];
            Real sum = 0;
            for (int i = 1; i < num; i++)
                sum += Real.Abs(pointsY[i] - FXFunction.FX(pointsX[i], ktmp));
            // Fitness falls as the summed absolute error rises: a sum of 0 gives 100, 1 gives 50
            // and 99 gives 1.
            return 100 / ((double)sum + 1);
        }

        public override Real FX(Real X)
        {
            if (Coefficients == null) return 0;
            return FXFunction.FX(X, Coefficients);
        }
        
    }
}
