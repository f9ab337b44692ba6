/*
 * Builds throwaway trial objects under random sub keys of the current user's registry hive and
 * checks their expiry rules, writing the start date straight to the registry to age a trial.
 */
using System;
using System.Globalization;
using Welriria;
using Xunit;

namespace InterReg.Tests
{
    public class TrialTests
    {
        /// <summary>
        /// A 30-day trial under a sub key of the test's own; with ownEncoding the class's own hooks
        /// replace its encoding, so the test can set a start date.
        /// </summary>
        internal static BcTrialVersion NewTrial(bool ownEncoding)
        {
            var trial = new BcTrialVersion();
            trial.TrialType = TRIAL_TYPE.ttEXPIRES_IN_DAYS;
            trial.RegRootKey = REG_KEY_TYPE.ktHKEY_CURRENT_USER;
            // A fresh GUID per trial keeps each test's registry state apart, and ClearRegistryInfo
            // removes it afterwards.
            trial.RegSubKey = @"SOFTWARE\InterRegTests\Trial" + Guid.NewGuid().ToString("N");
            trial.ExpiresInDays = 30;
            if (ownEncoding)
            {
                // The empty handlers leave each value unchanged.
                trial.OnBeforeWriteValue += (object sender, ref string val) => { };
                trial.OnAfterReadValue += (object sender, ref string val) => { };
            }
            return trial;
        }

        internal static void SetStart(BcTrialVersion trial, DateTime start)
        {
            // OpenSubKey returns null for a missing key, so RecordExpirationInfo must have run
            // first.
            using (var key = trial.GetRegistryKey().OpenSubKey(trial.RegSubKey, true))
                key.SetValue(trial.ExpirationInfoVarKeyName, start.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FreshTrialIsNotExpiredAndAnOldOneStaysExpired()
        {
            var trial = NewTrial(true);
            try
            {
                Assert.False(trial.InfoFound());
                trial.RecordExpirationInfo();
                Assert.True(trial.InfoFound());
                Assert.False(trial.IsExpired());
                // A trial that has just been recorded has all 30 days left.
                Assert.Equal(30, trial.GetDaysLeft());

                SetStart(trial, DateTime.Now.AddDays(-31));
                Assert.True(trial.IsExpired());

                SetStart(trial, DateTime.Now);
                // Once a trial has been seen as expired, moving its start back to today does not
                // revive it.
                Assert.True(trial.IsExpired());
            }
            finally
            {
                trial.ClearRegistryInfo();
            }
        }
    }
}
