/*
 * Fits the coefficients of FXFunction to the data points by minimizing the sum of squared
 * residuals with the lbfgs minimizer. Init hands FuncGradLBFGS to the minimizer as its callback,
 * and each call returns the residual sum from FQS and a finite-difference gradient from gradient.
 * The scratch array ktmp is shared by that callback path, so it is allocated just before the
 * minimization and released after it. The minimizer's info code picks a resource message. Codes 1
 * to 5 adopt CoeffTemp as Coefficients; any other code clears HasResult and shows the message.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Eval_LBFGS : Evaluator
    {
        public override void Init(System.Data.DataTable DT, int ListID)
        {
            base.Init(DT, ListID);
            this.GraphSubType = GraphSubTypes.gstLBFGS; 

            int info = 0;

            // With fewer rows than coefficients the fit is skipped and info stays -1, which maps
            // to REGRERR01 and is rejected below.
            if (this.rowcount < FXFunction.Degree) info = -1;
            else
            {
                // Coefficient arrays are used from index 1, so Degree + 1 slots give one slot per
                // coefficient and leave index 0 unused.
                this.ktmp = new Real[this.FXFunction.Degree + 1];
                lbfgs runner = new lbfgs();
                runner.funcgrad = new lbfgs.funcgrad_delegate(this.FuncGradLBFGS);
                // The correction count is Degree capped at 7, e.g. 3 for Degree 3 and 7 for Degree
                // 12. CoeffTemp serves as both the start point and the result.
                runner.lbfgsminimize(FXFunction.Degree, Math.Min(FXFunction.Degree, 7), ref this.CoeffTemp, this.epsg, this.epsf, this.epsx, this.maxiter, ref info);
                ktmp = null;
            }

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
                    ss = Properties.Resources.REGRERR12;
                    break;
                case 2:
                    ss = Properties.Resources.REGRERR13;
                    break;
                case 4:
                    ss = Properties.Resources.REGRERR14;
                    break;
                case 5:
                    ss = Properties.Resources.REGRERR07;
                    break;
                default:
                    ss = Properties.Resources.REGRERR11;
                    break;
            }
            ss = "(" + info.ToString() + ") " + ss;

            // Code 3 has no message of its own but still counts as success; -1, 0 and codes above
            // 5 discard the fit.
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
        /// On cancellation the callback sets bCancel and reports iflag = -1 without computing f or
        /// g.
        /// </summary>
        void FuncGradLBFGS(Real[] k, ref Real f, ref Real[] g, ref int iflag)
        {
            if (Program.IsCancellationRequested)
            {
                this.bCancel = true;
                iflag = -1;
                return;
            }

            f = this.FQS(this.pointsX, this.pointsY, k);
            this.gradient(this.pointsX, this.pointsY, k, ref g);
        }


        private Real SQR(Real X)
        {
            return X * X;
        }

        /// <summary>
        /// Residuals are summed from index 1, matching the 1-based layout; element 0 of x and y
        /// does not contribute.
        /// </summary>
        private Real FQS(Real[] x, Real[] y, Real[] k)
        {   
            int n = x.Length;
            Real sum = 0;

            for (int i = 1; i < n; i++)
            {
                sum += Real.Sqr(y[i] - FXFunction.FX(x[i], k));
            }
            return sum;
        }

        /// <summary>
        /// Widens a step tenfold from 5e-11, so the first value tried is 5e-10. It stops once nine
        /// samples of FXFunction at X - 4·step … X + 4·step have an absolute Pearson correlation of
        /// at least 0.98 (nearly linear), or once the step reaches 0.4.
        /// </summary>
        private Real GetStepSize(Real X, Real[] k)
        {
            Real ret = 0.00000000005;
            Real[] xtmp = new Real[9];
            Real[] ytmp = new Real[9];
            Real corr = (Real)0;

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
        /// Uses central differences per coefficient. Each pass moves one entry of ktmp down and
        /// then up by epsi and restores it, so only one coefficient differs from k at a time. It
        /// relies on the shared ktmp, so it works only while Init holds that array.
        /// </summary>
        private void gradient(Real[] x, Real[] y, Real[] k, ref Real[] g)
        {
            int kml = k.Length;

            Real eps = (Real)0.00000001;
            Real FX0, epsi;

            for (int i = 1; i < kml; i++) ktmp[i] = k[i];
            for (int i = 1; i < kml; i++)
            {
                // The step is relative with a floor: k[i] = 250 gives 2.5e-6, and k[i] = 0 gives
                // 1e-8.
                epsi = Real.Max(Real.Abs(k[i]) * eps, eps);
                ktmp[i] = k[i] - epsi;
                FX0 = this.FQS(x, y, ktmp);
                ktmp[i] = k[i] + epsi;
                g[i] = (this.FQS(x, y, ktmp) - FX0) / (epsi + epsi);

                this.ktmp[i] = k[i];
            }
        }

        public override Real FX(Real X)
        {
            // Before a successful fit there are no coefficients and the curve reads as 0
            // everywhere.
            if (this.Coefficients == null) return 0;
            return this.FXFunction.FX(X, this.Coefficients);
        }
    }//End Of Class

}// end of namespace
