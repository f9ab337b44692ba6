using System;

namespace InterReg
{
    /// <summary>
    /// The bracket update assumes FX(a) and FX(b) differ in sign. FX is evaluated at a several
    /// times per pass, so it should be cheap and return the same value each call.
    /// </summary>
    public class regulafalsi
    {
        public delegate double FXdelegate(double x);

        public FXdelegate FX;

        /// <summary>
        /// solves a nonlinear equation using the Regula Falsi method
        /// <para></para>
        /// Solves an equation in the form: FX(x0)=0
        /// </summary>
        /// <param name="a">value of the lower limit of the root interval</param>
        /// <param name="b">value of the upper limit of the root interval</param> 
        /// <param name="eps">computation error</param>
        /// <param name="MaxIter">Maximum number of iterations</param>
        /// <param name="info">Indicates the behaviour of the
        /// procedure on exit:  0    success
        ///                    -1    too many iterations
        ///                     1    epsilon reached
        ///                     2    interval too small
        ///                    </param>
        /// <returns>x corresponding to FX(x0)=0</returns>
        public double calcroot(double a, double b, double eps, int MaxIter, ref int info)
        {
            double x0 = a - FX(a) * ((a - b) / ((FX(a)) - (FX(b))));
            double FxValue = 0;
            int n = 0;
            // Every exit from the loop below overwrites info with 1, 2 or -1.
            info = 0;

            while (true)
            {
                FxValue = FX(x0);
                if (Math.Abs(FxValue) < eps)
                {
                    info = 1;
                    break;
                }
                if (Math.Abs(b - a) < eps)
                {
                    info = 2;
                    break;
                }
                // The limit is tested before the update, so up to MaxIter + 1 new points are
                // computed.
                if (n > MaxIter)
                {
                    info = -1;
                    break;
                }

                // Opposite signs at a and x0 put the root in [a, x0]; otherwise it lies in [x0,
                // b].
                if ((FX(a)) * FxValue < 0)
                {
                    b = x0;
                }
                else
                {
                    a = x0;
                }
                x0 = a - FX(a) * ((a - b) / ((FX(a)) - (FX(b))));
                n = n + 1;
            }
            return x0;
        }
    }
}
