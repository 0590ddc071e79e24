using System;
using System.Windows.Forms;

namespace GolfStatPro
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // initialise database
            DatabaseInitialisation.InitDatabase();

            // initialise our trial period check stuff ASAP
            CopyProtection.InitTrialVersion();

            // get app license status
            bool isLicenced = CopyProtection.IsApplicationAuthorised();

            // get status of trial period as well
            bool isInTrialPeriod = CopyProtection.IsTrialVersionStillValid();

            // if not licenced, show registration screen
            if (!isLicenced)
            {
                RegisterScreen registerScreen = new RegisterScreen();
                DialogResult result = registerScreen.ShowDialog();

                // if successfully registered, obtain licence status
                if (result == DialogResult.OK)
                {
                    isLicenced = CopyProtection.IsApplicationAuthorised();
                }
            }

            // start main application if got out of trial block, or if licenced
            isInTrialPeriod = isLicenced || CopyProtection.IsTrialVersionStillValid();
            if (isInTrialPeriod)
                Application.Run(new MainForm());
        }
    }
}
