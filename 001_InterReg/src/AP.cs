namespace AP
{
    /// <summary>
    /// Limits of the double type that the routines on Real use as tolerances and as stand-ins
    /// for infinity.
    /// </summary>
    public class Math
    {
        // Distance from 1 to the next larger double (2^-52).
        public const double MachineEpsilon = 2.220446049250313E-16;

        // Large enough to stand for infinity, small enough that sums of a few stay finite.
        public const double MaxRealNumber = 1E300;
    }
}
