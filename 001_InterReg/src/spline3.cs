using InterReg;

namespace interlib
{
    /// <summary>
    /// Piecewise cubic interpolation (linear, cubic and Akima splines) on 0-based point arrays.
    /// The build routines sort copies of the points by X, so the caller's arrays keep their
    /// order. Table c: c[0] = number of knots n, c[1..n] = the knots in ascending order, then four
    /// coefficients a, b, c, d per interval i, at c[n + 1 + 4 * i], giving
    /// a + b*t + c*t^2 + d*t^3 with t = X - x[i].
    /// </summary>
    public class spline3
    {
        /*************************************************************************
        Straight lines between neighbouring points.
        *************************************************************************/
        public static void buildlinearspline(Real[] x, Real[] y, int n, ref Real[] c)
        {
            Real[] xs, ys;
            sortedcopy(x, y, n, out xs, out ys);
            c = newtable(xs, n);
            // Each interval stores the straight line a + b*t. For example, (1, 2) to (3, 6) gives
            // a = 2, b = 2.
            for (int i = 0; i < n - 1; i++)
            {
                // Two points with the same X give a zero width here, and the slope divides by it.
                // The same holds in every builder.
                setinterval(c, n, i, ys[i], (ys[i + 1] - ys[i]) / (xs[i + 1] - xs[i]), 0, 0);
            }
        }

        /*************************************************************************
        Cubic spline with continuous first and second derivatives.
        Boundary types, for the left end (bltype, bl) and the right end (brtype, br):
            0   the end interval is a parabola (second derivative equals its neighbour's),
                the value is ignored;
            1   the first derivative at the end is the value;
            2   the second derivative at the end is the value.
        *************************************************************************/
        public static void buildcubicspline(Real[] x, Real[] y, int n, int bltype, Real bl, int brtype, Real br, ref Real[] c)
        {
            Real[] xs, ys;
            sortedcopy(x, y, n, out xs, out ys);

            // Tridiagonal system for the second derivatives M[i]: sub[i] M[i-1] + dia[i] M[i] +
            // sup[i] M[i+1] = rhs[i].
            Real[] sub = new Real[n];
            Real[] dia = new Real[n];
            Real[] sup = new Real[n];
            Real[] rhs = new Real[n];
            for (int i = 1; i < n - 1; i++)
            {
                Real h0 = xs[i] - xs[i - 1];
                Real h1 = xs[i + 1] - xs[i];
                sub[i] = h0;
                dia[i] = 2 * (h0 + h1);
                sup[i] = h1;
                // This row keeps the first derivative continuous across knot i.
                rhs[i] = 6 * ((ys[i + 1] - ys[i]) / h1 - (ys[i] - ys[i - 1]) / h0);
            }
            // At least two points are needed: hl and hr read xs[1] and xs[n - 2].
            Real hl = xs[1] - xs[0];
            Real hr = xs[n - 1] - xs[n - 2];
            sub[0] = 0;
            sup[n - 1] = 0;
            switch (bltype)
            {
                // The row reads M[0] - M[1] = 0.
                case 0: dia[0] = 1; sup[0] = -1; rhs[0] = 0; break;
                case 1: dia[0] = 2 * hl; sup[0] = hl; rhs[0] = 6 * ((ys[1] - ys[0]) / hl - bl); break;
                // Any type other than 0 or 1 is handled as type 2; the same applies on the right.
                default: dia[0] = 1; sup[0] = 0; rhs[0] = bl; break;
            }
            switch (brtype)
            {
                case 0: dia[n - 1] = 1; sub[n - 1] = -1; rhs[n - 1] = 0; break;
                case 1: dia[n - 1] = 2 * hr; sub[n - 1] = hr; rhs[n - 1] = 6 * (br - (ys[n - 1] - ys[n - 2]) / hr); break;
                default: dia[n - 1] = 1; sub[n - 1] = 0; rhs[n - 1] = br; break;
            }

            // Forward elimination, then back substitution.
            for (int i = 1; i < n; i++)
            {
                // There is no pivoting. Each row's diagonal is reduced by the previous row's
                // superdiagonal.
                Real f = sub[i] / dia[i - 1];
                dia[i] = dia[i] - f * sup[i - 1];
                rhs[i] = rhs[i] - f * rhs[i - 1];
            }
            Real[] m = new Real[n];
            m[n - 1] = rhs[n - 1] / dia[n - 1];
            for (int i = n - 2; i >= 0; i--)
            {
                m[i] = (rhs[i] - sup[i] * m[i + 1]) / dia[i];
            }

            c = newtable(xs, n);
            for (int i = 0; i < n - 1; i++)
            {
                Real h = xs[i + 1] - xs[i];
                // For points on a straight line, such as (0,0), (1,1), (2,2) with type-0 ends,
                // every M is 0, giving b = 1 and c = d = 0.
                setinterval(c, n, i, ys[i], (ys[i + 1] - ys[i]) / h - h * (2 * m[i] + m[i + 1]) / 6, m[i] / 2, (m[i + 1] - m[i]) / (6 * h));
            }
        }

        /*************************************************************************
        Akima spline: the slope at each knot is a weighted mean of the slopes of the
        neighbouring intervals, weighted so that a single outlier does not make the curve
        swing. Two slopes beyond each end are extrapolated linearly.
        *************************************************************************/
        public static void buildakimaspline(Real[] x, Real[] y, int n, ref Real[] c)
        {
            Real[] xs, ys;
            sortedcopy(x, y, n, out xs, out ys);

            // s[i + 2] is the slope of interval i; s[0], s[1], s[n + 1], s[n + 2] are extrapolated.
            Real[] s = new Real[n + 3];
            for (int i = 0; i < n - 1; i++)
            {
                s[i + 2] = (ys[i + 1] - ys[i]) / (xs[i + 1] - xs[i]);
            }
            // The slopes are extended linearly past the ends. For example, slopes 1 and 3 give
            // s[1] = -1 and s[0] = -3.
            s[1] = 2 * s[2] - s[3];
            s[0] = 2 * s[1] - s[2];
            s[n + 1] = 2 * s[n] - s[n - 1];
            s[n + 2] = 2 * s[n + 1] - s[n];

            Real[] t = new Real[n];
            for (int i = 0; i < n; i++)
            {
                // The knot slope is t[i], built from s[i..i+3]. The left slope s[i+1] is weighted
                // by the change between the two slopes on the right, and the right slope by the
                // change on the left.
                Real w1 = Real.Abs(s[i + 3] - s[i + 2]);
                Real w2 = Real.Abs(s[i + 1] - s[i]);
                // When both changes are zero the weights are undefined, so the plain mean is used.
                if (w1 + w2 == 0)
                    t[i] = (s[i + 1] + s[i + 2]) / 2;
                else
                    t[i] = (w1 * s[i + 1] + w2 * s[i + 2]) / (w1 + w2);
            }

            c = newtable(xs, n);
            for (int i = 0; i < n - 1; i++)
            {
                Real h = xs[i + 1] - xs[i];
                // This is the Hermite cubic that has slopes t[i] and t[i + 1] at its ends and the
                // interval's mean slope s[i + 2].
                setinterval(c, n, i, ys[i], t[i], (3 * s[i + 2] - 2 * t[i] - t[i + 1]) / h, (t[i] + t[i + 1] - 2 * s[i + 2]) / (h * h));
            }
        }

        /*************************************************************************
        Value of the spline at X. Outside the knots the end polynomials continue.
        *************************************************************************/
        public static Real splineinterpolation(ref Real[] c, Real x)
        {
            // The knot count is stored as a Real in c[0].
            int n = (int)c[0];
            // Binary search for the last knot at or below X, kept within 0..n-2.
            int lo = 0;
            // hi is the last interval. An X outside the knots ends at interval 0 or n - 2, whose
            // polynomial is then extended.
            int hi = n - 2;
            while (lo < hi)
            {
                // mid rounds up, so lo = mid always moves forward. For knots 0..4 and X = 2.5, the
                // search ends at lo = 2, t = 0.5.
                int mid = (lo + hi + 1) / 2;
                if (c[1 + mid] <= x) lo = mid;
                else hi = mid - 1;
            }
            Real t = x - c[1 + lo];
            // For n = 5 and lo = 2, the coefficients start at 6 + 8 = 14.
            int k = n + 1 + 4 * lo;
            return c[k] + t * (c[k + 1] + t * (c[k + 2] + t * c[k + 3]));
        }

        /*************************************************************************
        Sorts the first n points by X ascending (heap sort); each Y moves with its X.
        *************************************************************************/
        public static void heapsortpoints(ref Real[] x, ref Real[] y, int n)
        {
            // This builds a max-heap on X.
            for (int i = n / 2 - 1; i >= 0; i--)
            {
                siftdown(x, y, i, n);
            }
            for (int end = n - 1; end > 0; end--)
            {
                // The largest X is moved to the end. The sort is not stable, so points with equal
                // X may swap order.
                swap(x, y, 0, end);
                siftdown(x, y, 0, end);
            }
        }

        private static void siftdown(Real[] x, Real[] y, int i, int n)
        {
            while (2 * i + 1 < n)
            {
                int child = 2 * i + 1;
                if (child + 1 < n && x[child + 1] > x[child]) child++;
                if (x[i] >= x[child]) return;
                swap(x, y, i, child);
                i = child;
            }
        }

        private static void swap(Real[] x, Real[] y, int i, int j)
        {
            Real t = x[i]; x[i] = x[j]; x[j] = t;
            t = y[i]; y[i] = y[j]; y[j] = t;
        }

        private static void sortedcopy(Real[] x, Real[] y, int n, out Real[] xs, out Real[] ys)
        {
            xs = new Real[n];
            ys = new Real[n];
            // Only the first n entries are copied, so both arrays must hold at least n.
            System.Array.Copy(x, xs, n);
            System.Array.Copy(y, ys, n);
            heapsortpoints(ref xs, ref ys, n);
        }

        private static Real[] newtable(Real[] xs, int n)
        {
            // For n = 3 the table has 4 + 8 = 12 entries: the count, three knots and two intervals
            // at 4..7 and 8..11.
            Real[] c = new Real[n + 1 + 4 * (n - 1)];
            c[0] = n;
            System.Array.Copy(xs, 0, c, 1, n);
            return c;
        }

        private static void setinterval(Real[] c, int n, int i, Real a, Real b, Real cc, Real d)
        {
            int k = n + 1 + 4 * i;
            c[k] = a;
            c[k + 1] = b;
            c[k + 2] = cc;
            c[k + 3] = d;
        }
    }
}
