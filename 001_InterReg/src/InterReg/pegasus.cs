namespace InterReg
{
    /// <summary>
    /// Pegasus variant of false position. a and b are the working endpoints; c and d hold the
    /// interval used only for the stopping test.
    /// </summary>
    public class pegasus
    {
        public delegate Real FXdelegate(Real x);

        //input value
        public FXdelegate FX;


        /// <summary>
        /// solves a nonlinear equation using the pegasus method
        /// <para></para>
        /// Solves an equation in the form: FX(x0)=0
        /// </summary>
        /// <param name="v">first guess</param>
        /// <param name="w">second guess</param>
        /// <param name="tol"></param>
        /// <param name="MaxIter">Maximum number of iterations</param>
        ///  /// <param name="info">Indicates the behaviour of the
        /// procedure on exit:  0    success
        ///                    -1    too many iterations
        ///                    </param>
        /// <returns>x corresponding to FX(x0)=0</returns>
        public Real calcroot(Real v, Real w, Real tol, int MaxIter,
            ref int info)
        {
            Real a = v;
            Real b = w;
            Real c = v;
            Real d = w;

            Real fa = FX(a);
            Real fb = FX(b);
            Real x0 = 0;
            Real fx0 = 0;
            int iter = 0;

            // Starting above tol forces at least one iteration.
            Real aber = tol + 1;

            while (aber > tol)
            {
                x0 = b - fb * ((b - a) / (fb - fa));
                fx0 = FX(x0);
                if (fx0 == 0)
                {
                    return x0;
                }
                if (fx0 * fb < 0)
                {
                    c = Real.Min(b, x0);
                    d = Real.Max(b, x0);
                    a = b;
                    fa = fb;
                    b = x0;
                    fb = fx0;
                }
                else
                {
                    c = Real.Min(a, x0);
                    d = Real.Max(a, x0);
                    b = x0;
                    // The root is still between a and x0. Scaling fa by fb/(fb+fx0) pulls the next
                    // secant point toward a, so a does not stay fixed pass after pass.
                    fa = fa * fb / (fb + fx0);
                    fb = fx0;
                }
                iter++;
                if (iter > MaxIter)
                {
                    // On too many iterations 0 is returned, so callers must check info rather than
                    // the returned value.
                    info = -1;
                    return 0;
                }
                aber = Real.Abs((c - d) / 2);
            }
            return x0;        
        }
    }
}
