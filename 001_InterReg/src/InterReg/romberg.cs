namespace InterReg
{
    public class romberg
    {
        public delegate Real FXdelegate(Real x);
        public FXdelegate FX;

        private Real a;
        private Real b;

        // numeric integration with adaptive step size controle using the Romberg's method
        // function to be integrated FX(x)
        // rangeFrom = lower limit of integration
        // rangeTo = upper limit of integration
        // maxError = maximum relative error between 2 iterations
        // minIt = minimum iterations to loop
        // maxIt = maximum iterations to loop
        public Real computeAreaRomberg(Real rangeFrom, Real rangeTo, Real maxError, int minIt, int maxIt)
        {
            a = rangeFrom;
            b = rangeTo;
            Real aux;
            // The limits are put in ascending order, so reversed limits give the same value, not
            // its negative.
            if (a > b)
            {
                aux = a;
                a = b;
                b = aux;
            }
            if (a == b) return 0;
            // Indices are 1-based, and row n + 1 reaches maxIt + 1, so the table has maxIt + 2
            // rows and columns.
            Real[,] I = new Real[maxIt + 2, maxIt + 2];
            Real error = double.MaxValue;
            // I1,1
           
            I[1, 1] = (b - a) / 2 * (FX(a) + FX(b));

            int n = 1;
            // The initial error of double.MaxValue forces the first pass. At least minIt passes
            // run, unless maxIt is smaller.
            while ((n <= minIt || error > maxError) && n <= maxIt)
            {
                // I_n+1,1
                I[n + 1, 1] = computeI_n_1(n);

                // I_n,k
                for (int k = 2; k <= n + 1; k++)
                {
                    // Fills one anti-diagonal with aa + k = n + 2, ending at I[1, n + 1], the
                    // newest extrapolated value. Example: n = 2 fills I[2,2] and then I[1,3].
                    int aa = 2 + n - k;
                    I[aa, k] = computeI_n_k(aa, k, I);
                }

                error = Real.Abs(computeError(n, I));
                n++;
            }

            return I[1, n];
        }

        private Real computeI_n_k(int n, int k, Real[,] I)
        {
            // Richardson step. For k = 2 this is (4*finer - coarser)/3, the Simpson value.
            return (Real.Pow(4, k - 1) * I[n + 1, k - 1] - I[n, k - 1]) / (Real.Pow(4, k - 1) - 1);
        }
        private Real computeI_n_1(int n)
        {
            Real aux = 0;
            // Trapezoid rule with 2^n panels. All interior points are evaluated again, so the cost
            // doubles each pass, and pow fits an int only while n <= 30.
            int pow = (int)Real.Pow(2, n);
            for (int i = 1; i < pow; i++)
            {
                aux = aux + FX(a + i*(b-a)/pow);
            }
            return ((b - a) / (2 * pow) * (FX(a) + FX(b) + 2 * aux));
        }

        private Real computeError(int n, Real[,] I)
        {
            // A zero previous estimate reports an error of 0, which ends the loop once minIt
            // passes are done.
            if (I[1, n] == 0) return 0;
            return ((I[1, n + 1] - I[1, n]) / I[1, n]);
        }
    }
}
