using InterReg;

public class simpsonq
{
    public delegate Real FXdelegate(Real x);

    public FXdelegate FX;


    // Simpson Quadrature implementation in c#  with input of  - 
    // lower limit 'a', upper limit 'b' and error tolerance 'epsilon' and 
    // maximum iterations 'MaxIter'. FX represents the function under integration.
    public Real integralsimpson(Real a, Real b, Real epsilon, Real MaxIter)
    {
        Real I = 0;
        Real h = 0;
        Real Sigma = 0;
        Real Summation = 0;
        Real Estimate = 0;
        Real Previous = 0;
        Real x = 0;
        int Counter = 0;

        Estimate = 1;
        h = (b - a);
        Sigma = FX(a) + FX(b);

        do
        {
            Previous = Estimate;
            h = h / 2;
            Summation = 0;
            x = a + h;
            do
            {
                Summation = Summation + 2 * FX(x);
                x = x + 2 * h;
            }
            while (x < b);
            Sigma = Sigma + Summation;
            // Summation is already part of Sigma, so adding it again gives the new midpoints
            // weight 4, older interior points weight 2 and the ends weight 1: composite Simpson
            // with step h.
            Estimate = (Sigma + Summation) * h / 3;
            // x is reused to hold the error estimate. Simpson error scales with h^4, so the change
            // between two halvings divided by 15 estimates the remaining error.
            x = Real.Abs((Previous - Estimate)) / 15;
            Counter = Counter + 1;
        } while ((x > epsilon || Counter < 2) && h > epsilon && Counter < MaxIter);

        I = Estimate;
        return I;
    }
}
