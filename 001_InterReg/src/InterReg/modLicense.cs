using System;

namespace InterReg
{
    internal static class modLicense
    {
        /// <summary>
        /// Days left of the trial that Program.Main set up.
        /// </summary>
        public static int DaysLeft()
        {
            return Program.trial.GetDaysLeft();
        }
    }
}
