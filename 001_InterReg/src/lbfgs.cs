using InterReg;

/// <summary>
/// Minimises a smooth function of x[1..n] by the limited-memory BFGS method: the search
/// direction comes from the last m steps and gradient changes (two-loop recursion), the step
/// length from backtracking until the function falls enough. Arrays are 1-based.
/// </summary>
public class lbfgs
{
    /*************************************************************************
    Callback: f = function value at x, g[1..n] = its gradient. Setting iflag = -1 stops the
    minimiser.
    *************************************************************************/
    public delegate void funcgrad_delegate(Real[] x, ref Real f, ref Real[] g, ref int iflag);

    public funcgrad_delegate funcgrad;

    /*************************************************************************
    x[1..n] holds the starting point on entry and the result on exit.
    info on exit:
        -1  wrong arguments (n < 1, m < 1 or x shorter than n + 1)
         0  stopped by the callback (iflag = -1); x keeps the last accepted point
         1  f fell by no more than epsf * |f| in the last step
         2  the step was no longer than epsx * (|x| + epsx)
         4  the length of the gradient is no more than epsg
         5  maxits iterations done
    *************************************************************************/
    public void lbfgsminimize(int n, int m, ref Real[] x, Real epsg, Real epsf, Real epsx, int maxits, ref int info)
    {
        if (n < 1 || m < 1 || x == null || x.Length < n + 1)
        {
            info = -1;
            return;
        }
        Real[] w = (Real[])x.Clone();
        Real[] g = new Real[n + 1];
        Real f = 0;
        if (!evaluate(w, ref f, ref g))
        {
            info = 0;
            return;
        }

        // The last m pairs s = step, y = change of gradient, kept in a ring.
        Real[][] s = new Real[m][];
        Real[][] y = new Real[m][];
        Real[] rho = new Real[m];
        Real[] alpha = new Real[m];
        int stored = 0;
        int newest = -1;

        info = 5;
        for (int iter = 0; iter < maxits && info == 5; iter++)
        {
            if (Real.Sqrt(dot(g, g, n)) <= epsg)
            {
                info = 4;
                break;
            }

            // Two-loop recursion: d = -H g.
            Real[] d = new Real[n + 1];
            for (int j = 1; j <= n; j++) d[j] = -g[j];
            for (int k = 0; k < stored; k++)
            {
                int p = (newest - k + m) % m;
                alpha[p] = rho[p] * dot(s[p], d, n);
                for (int j = 1; j <= n; j++) d[j] = d[j] - alpha[p] * y[p][j];
            }
            if (stored > 0)
            {
                Real gamma = dot(s[newest], y[newest], n) / dot(y[newest], y[newest], n);
                for (int j = 1; j <= n; j++) d[j] = d[j] * gamma;
            }
            for (int k = stored - 1; k >= 0; k--)
            {
                int p = (newest - k + m) % m;
                Real beta = rho[p] * dot(y[p], d, n);
                for (int j = 1; j <= n; j++) d[j] = d[j] + (alpha[p] - beta) * s[p][j];
            }
            Real gd = dot(g, d, n);
            if (gd >= 0)
            {
                // Not downhill: forget the pairs and go along the negative gradient.
                stored = 0;
                for (int j = 1; j <= n; j++) d[j] = -g[j];
                gd = dot(g, d, n);
            }

            // Backtracking: halve the step until f falls by at least 1e-4 of the slope. The first
            // trial step is t = 1, of length 1 along the gradient while no pairs are stored.
            Real xnorm = Real.Sqrt(dot(w, w, n));
            Real dnorm = Real.Sqrt(dot(d, d, n));
            Real t = stored > 0 ? 1 : 1 / dnorm;
            Real[] xn = (Real[])w.Clone();
            Real[] gn = new Real[n + 1];
            Real fn = 0;
            while (true)
            {
                for (int j = 1; j <= n; j++) xn[j] = w[j] + t * d[j];
                if (!evaluate(xn, ref fn, ref gn))
                {
                    info = 0;
                    break;
                }
                if (fn.IsDefined && fn <= f + t * gd / 10000) break;
                if (t * dnorm <= epsx * (xnorm + epsx))
                {
                    info = 2;
                    break;
                }
                t = t / 2;
            }
            if (info != 5) break;

            Real[] sn = new Real[n + 1];
            Real[] yn = new Real[n + 1];
            for (int j = 1; j <= n; j++)
            {
                sn[j] = xn[j] - w[j];
                yn[j] = gn[j] - g[j];
            }
            Real sy = dot(sn, yn, n);
            if (sy > 0)
            {
                newest = (newest + 1) % m;
                s[newest] = sn;
                y[newest] = yn;
                rho[newest] = 1 / sy;
                if (stored < m) stored++;
            }

            if (f - fn <= epsf * Real.Max(Real.Abs(f), Real.Abs(fn))) info = 1;
            else if (t * dnorm <= epsx * (xnorm + epsx)) info = 2;
            w = xn;
            f = fn;
            g = gn;
        }
        x = w;
    }

    // Function value and gradient at x; false when the callback asked to stop.
    private bool evaluate(Real[] x, ref Real f, ref Real[] g)
    {
        int iflag = 0;
        funcgrad(x, ref f, ref g, ref iflag);
        return iflag != -1;
    }

    private static Real dot(Real[] a, Real[] b, int n)
    {
        Real r = 0;
        for (int j = 1; j <= n; j++) r += a[j] * b[j];
        return r;
    }
}
