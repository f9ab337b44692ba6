using InterReg;

public class descriptivestatistics
{
    /*************************************************************************
    Moments of the first n values of x (0-based): mean, sample variance (divided by n - 1),
    standard deviation, skewness and excess kurtosis (both standardised by the standard
    deviation, averaged over n). With n = 1 the variance is 0; with a variance of 0 skewness
    and kurtosis are 0.
    *************************************************************************/
    public static void calculatemoments(Real[] x, int n, ref Real mean, ref Real variance, ref Real stddev, ref Real skewness, ref Real kurtosis)
    {
        mean = 0;
        variance = 0;
        stddev = 0;
        skewness = 0;
        kurtosis = 0;
        if (n < 1) return;
        for (int i = 0; i < n; i++) mean += x[i];
        mean = mean / n;
        // A single value would make the n - 1 divisor zero.
        if (n == 1) return;
        for (int i = 0; i < n; i++) variance += Real.Sqr(x[i] - mean);
        variance = variance / (n - 1);
        stddev = Real.Sqrt(variance);
        // Constant values give a stddev of 0, and this return keeps the loop from dividing by it.
        if (variance == 0) return;
        for (int i = 0; i < n; i++)
        {
            // Here z uses the n - 1 standard deviation, while the sums below are averaged over n.
            Real z = (x[i] - mean) / stddev;
            Real z2 = z * z;
            skewness += z2 * z;
            kurtosis += z2 * z2;
        }
        skewness = skewness / n;
        // Subtracting 3 makes a normal distribution come out near 0.
        kurtosis = kurtosis / n - 3;
    }
}
