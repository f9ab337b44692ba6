/// <summary>
/// Classical fourth-order Runge-Kutta solver for y' = FX(x, y).
/// </summary>
public class RungeKutta
{
    public delegate double fx(double x, double y);
    public fx FX;

    #region ODE solver with Runge-Kutta

    /// <param name="x">initial condition</param>
    /// <param name="x1">value of x where the solution is required</param>
    /// <param name="y">initial condition for y</param>
    /// <param name="n">number of intervals</param>
    public double solveoderungekutta(double x, double x1,double y, int n)
    {
        double h = 0;               // size of a single interval
        double k1 = 0;
        double k2 = 0;
        double k3 = 0;
        double yc = 0;              // copy of yold in next loop

        // n must be at least 1, and the do-while always runs at least once. Example: x = 0, x1 =
        // 1, n = 4 gives h = 0.25 and four steps.
        h = (x1 - x) / n;
        yc = y;
        int i = 1;
        do
        {
            k1 = h * FX(x, y);
            x = x + h / 2;
            y = yc + k1 / 2;
            k2 = FX(x, y) * h;
            y = yc + k2 / 2;
            k3 = FX(x, y) * h;
            x = x + h / 2;
            // This y only feeds the fourth slope at the end of the step. The weighted sum below
            // starts again from yc, the value at the start of the step.
            y = yc + k3;
            y = yc + (k1 + 2 * k2 + 2 * k3 + FX(x, y) * h) / 6;
            yc = y;
            i = i + 1;
        } while (i <= n);

        return y;
    }
    #endregion
}
