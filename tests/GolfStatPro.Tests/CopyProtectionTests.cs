/*
 * Tests the trial period and registration in CopyProtection by rewriting the trial file it reads.
 * WriteTrialFile builds XML that holds the installed and last-run dates as tick counts, encrypts
 * it with Constants.DecryptionGuid, and writes it to the program's own path. With this helper a
 * test can set either date directly. The tests belong to the "Trial file" collection, so they run
 * one at a time with other users of the same file.
 */
using System;
using System.IO;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    // The trial file lives where the program keeps it; these tests recreate it.
    [Collection("Trial file")]
    public class CopyProtectionTests
    {
        /// <summary>
        /// This is the same fixed path under common application data that the program uses.
        /// </summary>
        internal static readonly string TrialFile =
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QSPODOCL";

        private static void WriteTrialFile(DateTime installed, DateTime lastRun)
        {
            // Attributes are reset first, because WriteAllText cannot overwrite a read-only file.
            if (File.Exists(TrialFile))
                File.SetAttributes(TrialFile, FileAttributes.Normal);
            // Both dates are written as DateTime.Ticks values.
            string xml = "<?xml version=\"1.0\"?>\n<ROOT xmlns=\"TELTANOR Product Framework\">\n" +
                "<InstalledDate>" + installed.Ticks + "</InstalledDate>\n" +
                "<LastRunDate>" + lastRun.Ticks + "</LastRunDate>\n</ROOT>";
            File.WriteAllText(TrialFile, Encryption.Encrypt(Constants.DecryptionGuid, xml));
        }

        [Fact]
        public void FirstStartBeginsAThirtyDayTrialWithoutALicence()
        {
            // The file is removed so that InitTrialVersion sees a first start.
            if (File.Exists(TrialFile))
            {
                File.SetAttributes(TrialFile, FileAttributes.Normal);
                File.Delete(TrialFile);
            }
            CopyProtection.InitTrialVersion();

            Assert.False(CopyProtection.IsApplicationAuthorised());
            Assert.True(CopyProtection.IsTrialVersionStillValid());
            // A fresh trial reports all 30 days left.
            Assert.Equal(30, CopyProtection.numDaysRemaining);
        }

        [Fact]
        public void TrialEndsAfterThirtyDaysOrWhenTheClockIsSetBack()
        {
            // The install date is 31 days back, which is past 30 days, so the trial is invalid and
            // 0 days remain.
            WriteTrialFile(DateTime.Now.AddDays(-31), DateTime.Now.AddDays(-1));
            Assert.False(CopyProtection.IsTrialVersionStillValid());
            Assert.Equal(0, CopyProtection.numDaysRemaining);

            // A last-run date one day in the future, as when the clock has been set back, ends the
            // trial even though only 2 days have been used.
            WriteTrialFile(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(1));
            Assert.False(CopyProtection.IsTrialVersionStillValid());

            // 2 days used of 30 leaves 28.
            WriteTrialFile(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1));
            Assert.True(CopyProtection.IsTrialVersionStillValid());
            Assert.Equal(28, CopyProtection.numDaysRemaining);
        }

        [Fact]
        public void ARefusedRegistrationLeavesTheProgramUnlicensed()
        {
            CopyProtection.InitTrialVersion();
            string result;
            try
            {
                // The key is made up. Whether the refusal comes back as a result or as an
                // exception turned into one, the result must contain "Error".
                result = CopyProtection.RegisterApplication(Constants.ApplicationGuid, "1.0", "ABCD-EFGH-IJKL-MNOP");
            }
            catch (Exception ex)
            {
                // no WMI to read the machine ID from under Mono
                result = "Error: " + ex.Message;
            }
            Assert.Contains("Error", result);
            // In either case the program stays unlicensed.
            Assert.False(CopyProtection.IsApplicationAuthorised());
        }
    }
}
