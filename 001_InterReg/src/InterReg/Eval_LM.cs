/*
 * Fits the coefficients of FXFunction to the data points with the Levenberg–Marquardt minimizer,
 * which works on the vector of per-point residuals rather than their squared sum. Init registers
 * FuncVecJac as the callback. With iflag 1 it fills the residuals from FQSAtPoint; with iflag 2 it
 * fills the Jacobian row by row through gradient. The scratch arrays ktmp and gradients are shared
 * by these callbacks and exist only during the minimizer call. The returned info code selects a
 * message: codes 1 to 5 keep CoeffTemp as Coefficients, and the others clear HasResult and show
 * the message.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Eval_LM : Evaluator
    {
        public Eval_LM()
        {
            this.m_SupportsThreaded = true;
        }

        public override void Init(System.Data.DataTable DT, int ListID)
        {
            base.Init(DT, ListID);
            this.GraphSubType = GraphSubTypes.gstLM; 

            int info = 0;

            // Sized Degree + 1 because coefficients are indexed from 1.
            this.ktmp = new Real[this.FXFunction.Degree + 1];
            this.gradients = new Real[this.FXFunction.Degree + 1];
            levenbergmarquardt runner = new levenbergmarquardt();
            runner.funcvecjac = new levenbergmarquardt.funcvecjac_delegate(this.FuncVecJac);
            // Degree unknowns are fitted against rowcount residuals. CoeffTemp goes in as the
            // starting guess and comes back updated.
            runner.levenbergmarquardtminimize(FXFunction.Degree, rowcount, ref this.CoeffTemp, this.epsg, this.epsf, this.epsx, this.maxiter, ref info);
            ktmp = null;
            gradients = null;

            #region Error Checking
            string ss = "";
            switch (info)
            {
                case -1:
                    ss = Properties.Resources.REGRERR01;
                    break;
                case 0:
                    ss = Properties.Resources.REGRERR02;
                    break;
                case 1:
                    ss = Properties.Resources.REGRERR03;
                    break;
                case 2:
                    ss = Properties.Resources.REGRERR04;
                    break;
                case 3:
                    ss = Properties.Resources.REGRERR05;
                    break;
                case 4:
                    ss = Properties.Resources.REGRERR06;
                    break;
                case 5:
                    ss = Properties.Resources.REGRERR07;
                    break;
                case 6:
                    ss = Properties.Resources.REGRERR08;
                    break;
                case 7:
                    ss = Properties.Resources.REGRERR09;
                    break;
                case 8:
                    ss = Properties.Resources.REGRERR10;
                    break;
                default:
                    ss = Properties.Resources.REGRERR11;
                    break;
            }
            ss = "(" + info.ToString() + ") " + ss;
            #endregion

            // Codes 6, 7 and 8 have their own messages but are still failures, as are -1, 0 and
            // unknown codes.
            if (info > 0 && info <= 5)
            {
                this.Coefficients = this.CoeffTemp;
            }
            else
            {
                this.HasResult = false;
                Program.ErrMsgBox(ss);
            }
        }

        /// <summary>
        /// Returns the signed residual y - f(x) at one point; the minimizer squares and sums these
        /// itself.
        /// </summary>
        private Real FQSAtPoint(int pt, Real[] x, Real[] y, Real[] k)
        {
            return y[pt] - this.FXFunction.FX(x[pt], k);
        }

        /// <summary>
        /// Widens a step tenfold from 5e-11 until nine samples of FXFunction centered on X and
        /// spaced by the step have an absolute Pearson correlation of at least 0.98, or until the
        /// step reaches 0.4.
        /// </summary>
        private Real GetStepSize(Real X, Real[] k)
        {
            Real ret = 0.00000000005;
            Real[] xtmp = new Real[9];
            Real[] ytmp = new Real[9];

            Real corr = 0;
            while (corr < 0.98 && ret < 0.4)
            {
                ret *= 10;

                for (int i = 0; i < 9; i++)
                {
                    xtmp[i] = X + ret * (i - 4);
                    ytmp[i] = this.FXFunction.FX(xtmp[i], k);
                }
                corr = Real.Abs(this.correlation.pearsoncorrelation(ref xtmp, ref ytmp, 9));
            }

            return ret;
        }

        /// <summary>
        /// Writes into g the derivative of the residual at point pt with respect to each
        /// coefficient. It uses central differences on ktmp and restores each entry after use.
        /// </summary>
        private void gradient(int pt, Real[] x, Real[] y, Real[] k, ref Real[] g)
        {
            int n = k.Length;

            // One step serves all coefficients and is taken from the data: a quarter of the x
            // range divided by the array length, floored at 1e-8. For x[1] = 0, a last x of 100
            // and 51 entries, that is 100 / 51 / 4 ≈ 0.49. The step does not scale with the size
            // of a coefficient.
            Real ss = Real.Abs(x[x.Length - 1] - x[1]) / x.Length / (Real)4;
            ss = Real.Max(ss, 0.00000001);

            Real FX0, epsi;
            for (int i = 1; i < n; i++) ktmp[i] = k[i];
            epsi = ss;

            for (int i = 1; i < n; i++)
            {
                ktmp[i] = k[i] - epsi;
                FX0 = this.FQSAtPoint(pt, x, y, ktmp);
                ktmp[i] = k[i] + epsi;
                g[i] = (this.FQSAtPoint(pt, x, y, ktmp) - FX0) / (epsi + epsi);
                ktmp[i] = k[i];
            }
        }

        /// <summary>
        /// Any iflag other than 1 or 2 leaves fvec and fjac untouched.
        /// </summary>
        void FuncVecJac(ref Real[] x, ref Real[] fvec, ref Real[,] fjac, ref int iflag)
        {
            //x is the parameter vector
            if (Program.IsCancellationRequested)
            {
                // Cancellation is signaled back through iflag = -1 and bCancel.
                this.bCancel = true;
                iflag = -1;
                return;
            }

            if (iflag == 1) //return fvec
            {
                // Point i fills fvec[i]; index 0 is skipped, as everywhere in this 1-based layout.
                for (int i = 1; i < fvec.Length; i++)
                {
                    fvec[i] = this.FQSAtPoint(i, pointsX, pointsY, x);
                }
                return;
            }
            if (iflag == 2) //return fjac
            {
                for (int i = 1; i <= fjac.GetUpperBound(0); i++)
                {
                    // gradients is reused for every row, so its values are copied into fjac before
                    // the next point overwrites them.
                    this.gradient(i, this.pointsX, this.pointsY, x, ref this.gradients);
                    for (int j = 1; j <= fjac.GetUpperBound(1); j++) fjac[i, j] = this.gradients[j];
                }
            }
        }

        public override Real FX(Real X)
        {
            // Without a successful fit the curve reads as 0.
            if (this.Coefficients == null) return 0;
            return this.FXFunction.FX(X, this.Coefficients);
        }


    }//End Of Class

}// end of namespace
