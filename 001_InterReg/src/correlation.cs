using InterReg;

/// <summary>
/// Correlation coefficients of the first n pairs of two 0-based arrays.
/// </summary>
public class correlation
{
    /*************************************************************************
    Pearson product-moment correlation. 0 when n < 2 or either series is constant.
    *************************************************************************/
    public Real pearsoncorrelation(ref Real[] x, ref Real[] y, int n)
    {
        // With fewer than two pairs there is no spread to correlate.
        if (n < 2) return 0;
        Real mx = 0;
        Real my = 0;
        for (int i = 0; i < n; i++)
        {
            mx += x[i];
            my += y[i];
        }
        mx = mx / n;
        my = my / n;
        Real sxy = 0;
        Real sxx = 0;
        Real syy = 0;
        for (int i = 0; i < n; i++)
        {
            Real dx = x[i] - mx;
            Real dy = y[i] - my;
            sxy += dx * dy;
            sxx += dx * dx;
            syy += dy * dy;
        }
        // A constant series has a zero sum of squares, and this guard keeps the result from
        // dividing by zero.
        if (sxx == 0 || syy == 0) return 0;
        return sxy / Real.Sqrt(sxx * syy);
    }

    /*************************************************************************
    Spearman rank correlation: Pearson of the ranks, tied values sharing their mean rank.
    The caller's arrays are left as they are.
    *************************************************************************/
    public Real spearmanrankcorrelation(Real[] x, Real[] y, int n)
    {
        // ranks returns new arrays, so the ref passes below cannot reach x or y.
        Real[] rx = ranks(x, n);
        Real[] ry = ranks(y, n);
        return pearsoncorrelation(ref rx, ref ry, n);
    }

    private static Real[] ranks(Real[] v, int n)
    {
        int[] idx = new int[n];
        for (int i = 0; i < n; i++) idx[i] = i;
        // The sort need not be stable, because tied values all get the same rank anyway.
        System.Array.Sort(idx, (a, b) => v[a].CompareTo(v[b]));
        Real[] r = new Real[n];
        // For example, 5, 7, 7, 9 give ranks 1, 2.5, 2.5, 4: the 7s sit at positions 1..2, so (1 +
        // 2 + 2) / 2 = 2.5.
        int start = 0;
        while (start < n)
        {
            int end = start;
            while (end + 1 < n && v[idx[end + 1]] == v[idx[start]]) end++;
            // Positions start..end hold equal values; each gets the mean of ranks start+1..end+1.
            Real rank = new Real(start + end + 2) / 2;
            for (int k = start; k <= end; k++) r[idx[k]] = rank;
            start = end + 1;
        }
        return r;
    }
}
