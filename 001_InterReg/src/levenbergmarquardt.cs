using InterReg;

/// <summary>
/// Least squares by the Levenberg-Marquardt method: minimises F = fvec[1]^2 + ... + fvec[m]^2
/// over the parameters x[1..n]. All arrays are 1-based; index 0 is never read.
/// </summary>
public class levenbergmarquardt
{
    /*************************************************************************
    Callback. iflag = 1: fill the residuals fvec[1..m] at x; iflag = 2: fill the Jacobian
    fjac[i, j] = d fvec[i] / d x[j] (i = 1..m, j = 1..n). Setting iflag = -1 stops the
    minimiser.
    *************************************************************************/
    public delegate void funcvecjac_delegate(ref Real[] x, ref Real[] fvec, ref Real[,] fjac, ref int iflag);

    public funcvecjac_delegate funcvecjac;

    /*************************************************************************
    x[1..n] holds the starting point on entry and the result on exit.
    info on exit:
        -1  wrong arguments (n < 1, m < 1 or x shorter than n + 1)
         0  stopped by the callback (iflag = -1); x keeps the last accepted point
         1  F fell by no more than epsf * F in the last step
         2  the step was no longer than epsx * (|x| + epsx)
         4  the largest component of the gradient is no more than epsg
         5  maxits iterations done
    *************************************************************************/
    public void levenbergmarquardtminimize(int n, int m, ref Real[] x, Real epsg, Real epsf, Real epsx, int maxits, ref int info)
    {
        if (n < 1 || m < 1 || x == null || x.Length < n + 1)
        {
            info = -1;
            return;
        }
        // The solver works on a copy, so the caller's array is never written; at the end x is
        // pointed at the working array instead.
        Real[] w = (Real[])x.Clone();
        Real[] fvec = new Real[m + 1];
        Real[,] fjac = new Real[m + 1, n + 1];
        Real f = 0;
        // Code 5 means no other stop was reached, so the loop runs while it stands. If maxits is 0
        // or less, no iteration is done and 5 is returned with the starting point.
        info = 5;

        if (!residuals(ref w, ref fvec, ref fjac, m, ref f))
        {
            info = 0;
            // The callback stopped before any step, so x is left as given.
            return;
        }

        // A negative value means the damping is not chosen yet. The first iteration sets it, and
        // it then carries over between iterations.
        Real lambda = -1;
        Real[,] a = new Real[n + 1, n + 1];
        Real[] g = new Real[n + 1];
        for (int iter = 0; iter < maxits && info == 5; iter++)
        {
            int iflag = 2;
            // The Jacobian is requested at w. The residuals in fvec were computed at w too,
            // because an accepted step replaces them together.
            funcvecjac(ref w, ref fvec, ref fjac, ref iflag);
            if (iflag == -1)
            {
                info = 0;
                break;
            }

            // Normal equations: a = J'J, g = J'fvec, the gradient of F / 2.
            Real gmax = 0;
            Real dmax = 0;
            for (int j = 1; j <= n; j++)
            {
                Real s = 0;
                for (int i = 1; i <= m; i++) s += fjac[i, j] * fvec[i];
                g[j] = s;
                gmax = Real.Max(gmax, Real.Abs(s));
                for (int k = 1; k <= j; k++)
                {
                    s = 0;
                    for (int i = 1; i <= m; i++) s += fjac[i, j] * fjac[i, k];
                    a[j, k] = s;
                    a[k, j] = s;
                }
                dmax = Real.Max(dmax, a[j, j]);
            }
            // g is half the gradient of F, so a gradient component is 2 * g[j].
            if (gmax * 2 <= epsg)
            {
                info = 4;
                break;
            }
            // This is a thousandth of the largest diagonal of J'J, or 0.001 when that diagonal is
            // all zero. For example, dmax = 2000 gives lambda = 2. Since it starts positive and
            // only grows or shrinks tenfold, lambda stays above 0.
            if (lambda < 0) lambda = (dmax > 0 ? dmax : (Real)1) / 1000;

            // Damping grows tenfold until a step lowers F; a small enough step ends the run.
            while (true)
            {
                Real[] d = solve(a, g, lambda, n);
                Real[] xn = (Real[])w.Clone();
                Real dnorm = 0;
                Real xnorm = 0;
                for (int j = 1; j <= n; j++)
                {
                    xn[j] = w[j] - d[j];
                    dnorm += d[j] * d[j];
                    xnorm += w[j] * w[j];
                }
                // The tolerance is relative with an absolute floor. For example, |w| = 3 and epsx
                // = 0.001 allow a step of up to 0.001 * 3.001 = 0.003001.
                bool smallstep = Real.Sqrt(dnorm) <= epsx * (Real.Sqrt(xnorm) + epsx);

                Real[] fvecn = new Real[m + 1];
                Real fn = 0;
                if (!residuals(ref xn, ref fvecn, ref fjac, m, ref fn))
                {
                    info = 0;
                    break;
                }
                // Only a strict decrease is accepted. If F is already 0 no step can win, and
                // lambda grows until the step counts as small.
                if (fn < f)
                {
                    // This is measured against the old F, so it must come before f is replaced.
                    bool smalldecrease = f - fn <= epsf * f;
                    w = xn;
                    fvec = fvecn;
                    f = fn;
                    lambda = lambda / 10;
                    if (smalldecrease) info = 1;
                    else if (smallstep) info = 2;
                    break;
                }
                if (smallstep)
                {
                    info = 2;
                    break;
                }
                lambda = lambda * 10;
            }
        }
        x = w;
    }

    // Residuals at x and their sum of squares; false when the callback asked to stop.
    private bool residuals(ref Real[] x, ref Real[] fvec, ref Real[,] fjac, int m, ref Real f)
    {
        int iflag = 1;
        funcvecjac(ref x, ref fvec, ref fjac, ref iflag);
        if (iflag == -1) return false;
        f = 0;
        for (int i = 1; i <= m; i++) f += fvec[i] * fvec[i];
        return true;
    }

    // Solves (a + lambda I) d = g by Gaussian elimination; the matrix is positive definite, so
    // no pivoting is needed.
    private static Real[] solve(Real[,] a, Real[] g, Real lambda, int n)
    {
        // a is copied because it is needed again when a rejected step is retried with a larger
        // lambda.
        Real[,] b = new Real[n + 1, n + 1];
        Real[] d = new Real[n + 1];
        for (int j = 1; j <= n; j++)
        {
            for (int k = 1; k <= n; k++) b[j, k] = a[j, k];
            b[j, j] = b[j, j] + lambda;
            d[j] = g[j];
        }
        for (int p = 1; p <= n; p++)
        {
            for (int r = p + 1; r <= n; r++)
            {
                Real q = b[r, p] / b[p, p];
                for (int k = p; k <= n; k++) b[r, k] = b[r, k] - q * b[p, k];
                d[r] = d[r] - q * d[p];
            }
        }
        for (int p = n; p >= 1; p--)
        {
            Real s = d[p];
            for (int k = p + 1; k <= n; k++) s = s - b[p, k] * d[k];
            d[p] = s / b[p, p];
        }
        return d;
    }
}
