using System;
using System.Windows.Forms;
using System.IO;
using GolfStatPro.ActivationWebService;

namespace GolfStatPro
{
    /// <summary>
    /// Contains methods and properties for handling trial version limitations and checking
    /// for license keys
    /// </summary>
    public class CopyProtection
    {
        /// <summary>
        /// Readers find each field with plain IndexOf on these exact strings, including the
        /// trailing newline in the close tags. Changing any tag constant stops existing licence
        /// files from being read.
        /// </summary>
        private const string RootOpenTag = "<?xml version=\"1.0\"?>\n<ROOT xmlns=\"TELTANOR Product Framework\">\n";
        private const string InstallDateOpenTag = "<InstalledDate>";
        private const string InstallDateCloseTag = "</InstalledDate>\n";
        private const string LastRunDateOpenTag = "<LastRunDate>";
        private const string LastRunDateCloseTag = "</LastRunDate>\n";
        private const string ProductKeyOpenTag = "<ProductKey>";
        private const string ProductKeyCloseTag = "</ProductKey>\n";
        private const string ActivationCodeOpenTag = "<ActivationCode>";
        private const string ActivationCodeCloseTag = "</ActivationCode>\n";
        private const string RootCloseTag = "</ROOT>";
        /// <summary>
        /// 24 * 60 * 60. The literal 2592000 used below is 30 of these days.
        /// </summary>
        private const int NumSecondsPerDay = 86400;

        /// <summary>
        /// Starts at 30. IsTrialVersionStillValid sets it to 0 once the trial has ended, and to at
        /// least 1 while it runs. If the licence file can't be read, the value is left unchanged.
        /// </summary>
        public static int numDaysRemaining = 30;

        #region Public Methods

        /// <summary>
        /// Called when the application starts to determine whether this app is licensed
        /// </summary>
        public static bool IsApplicationAuthorised()
        {
            // A file that only holds trial dates has no key sections, so it reads back as
            // unlicensed.
            string productKey = string.Empty;
            string activationCode = string.Empty;

            // get file name to use
            string filename = GetTrialVersionFilename();

            // retrieve license information
            bool success = RetrieveLicenceKeyData(filename, ref productKey, ref activationCode);

            // if a license is found, verify it
            if (success)
            {
                // then obtain machine ID
                string machineID = ObtainHardDriveSerialNumber();

                // then generate a license key
                string machineActivationCode = GenerateMachineLicenceKey(activationCode, machineID);

                // then create one in our licence file and compare file Activation keys
                success = productKey.ToUpper() == machineActivationCode.ToUpper();
            }

            return success;
        }

        /// <summary>
        /// Called ont he application starts to determine whether a trial periood is in the past
        /// </summary>
        /// <returns></returns>
        public static bool IsTrialVersionStillValid()
        {
            // Local time is used here, so the stored ticks are local-time ticks as well.
            DateTime currentDateTime = System.DateTime.Now;
            long installDateTime;
            long lastRunDateTime;
            long elapsedTicks;

            // get path to CommonFileData
            string filename = GetTrialVersionFilename();

            // get installed date
            bool success = GetDateTimeInstalled(filename, out installDateTime, out lastRunDateTime);

            if (success)
            {
                // calculate number of days we have left
                elapsedTicks = currentDateTime.Ticks - installDateTime;

                // transform into seconds
                long totalSeconds = elapsedTicks / (int)TimeSpan.TicksPerSecond;

                // ensure within last 30 days
                success &= (totalSeconds < 2592000);

                // ensure no-one reinstalls app and resets clock
                success &= !(currentDateTime.Ticks < lastRunDateTime);


                // The last-run date is only written on success, so a failed check leaves the file
                // as it was.
                if (success)
                {
                    // write out this date as the last run date  - remove file write protection first
                    File.SetAttributes(filename, FileAttributes.Normal);
                    WriteOutTrialVersionDateTimes(filename, installDateTime, currentDateTime.Ticks);
                    File.SetAttributes(filename, FileAttributes.Hidden);

                    // update how many days are left
                    numDaysRemaining = (int)((2592000 - totalSeconds) / NumSecondsPerDay);
                    if (numDaysRemaining <= 0)
                        numDaysRemaining = 1;
                }
                else
                {
                    // failed cos trial is over, change flag
                    numDaysRemaining = 0;
                }
            }
            
            // Also false when the licence file can't be read. In that case numDaysRemaining is
            // left as it was.
            return success;
        }

        /// <summary>
        /// Initialises trial version storage
        /// </summary>
        public static void InitTrialVersion()
        {
            // get path to the common file data
            string filename = GetTrialVersionFilename();

            // store installed time at the start of the licence file
            DateTime currentDateTime = System.DateTime.Now;

            // does the licence file already exist? (If so we don't do anything, and trial will be calculated later)
            if (!System.IO.File.Exists(filename))
            {
                // generate a new licence file with installed date = current time
                GenerateNewLicenceFile(filename, currentDateTime, currentDateTime);

                // make file hidden
                System.IO.File.SetAttributes(filename, FileAttributes.Hidden);
            }
        }

        /// <summary>
        /// tries to reigster the application using the given parameters.
        /// </summary>
        /// <param name="appGUID">The application GUID in string format</param>
        /// <param name="version">the application version number</param>
        /// <param name="productKey">the product key</param>
        /// <returns>
        /// If this function succeeds then the activation code is returned. If it fails then "Error" and
        /// a string describing the error gets returned
        /// </returns>
        public static string RegisterApplication(string appGUID, string version, string productKey)
        {
            // This must be the same machine ID that IsApplicationAuthorised reads later.
            string machineID = ObtainHardDriveSerialNumber();

            Activation registerWebService = new Activation();
            // Uses the system default proxy with the current user's credentials.
            System.Net.WebProxy webProxy = System.Net.WebProxy.GetDefaultProxy();
            registerWebService.Proxy = webProxy;
            registerWebService.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            string activationCode = registerWebService.ActivateProduct(appGUID, version, machineID,
                productKey);

            // create a new licence file if the activation process succeeded
            if (!activationCode.Contains("Error"))
            {
                // get file name to use
                string filename = GetTrialVersionFilename();

                // convert activation code into an array of bytes
                byte[] encryptedActivationCode = ConvertToBytesFromStringOfInts(activationCode);

                // decrypt using our activation key
                activationCode = Encryption.Decrypt(Constants.DecryptionGuid, encryptedActivationCode);

                // This appends to the existing trial file, so InitTrialVersion must already have
                // created it.
                WriteValidLicenceInfo(filename, activationCode, productKey, appGUID);
            }
            
            return activationCode;
        }

        #endregion

        #region Private Encryption/Encoding Methods

        /// <summary>
        /// DO NOT UPDATE THIS CLASS!!! IT'S BEEN OPTIMISED DOWN FROM INTS TO BYTES AND THIS METHOD IS EXPECTING
        /// THE BYTES ARRAY ENCODED AS AN STRING OF INTS. 
        /// </summary>
        /// <param name="intString"></param>
        /// <returns></returns>
        private static byte[] ConvertToBytesFromStringOfInts(string intString)
        {
            // Expected format: a count, then that many integers, each followed by a space.
            // Example: "3 10 20 30 " gives {10, 20, 30}.
            byte[] bytes = null;

            // get first number = number of bytes to generate;
            int first = 0;
            int second = intString.IndexOf(" ", first);
            // The second argument is a length, which equals the index here only because first is
            // 0.
            int numBytesToGenerate = int.Parse(intString.Substring(first, second));
            bytes = new byte[numBytesToGenerate];

            // update index
            for (int i = 0; i < numBytesToGenerate; i++ )
            {
                // move on one
                first = second + 1;
                // If a value has no trailing space, IndexOf returns -1 and the Substring below
                // throws.
                second = intString.IndexOf(" ", first);

                // convert to number and add to array
                string sub = intString.Substring(first, (second - first));
                // Values above 255 keep only their low byte in an unchecked context. For example,
                // 256 becomes 0.
                byte b = (byte)int.Parse(sub);
                bytes[i] = b;
            }

            return bytes;
        }

        #endregion

        #region Private Validation Methods

        /// <summary>
        /// Obtains the hard drive serial number
        /// </summary>
        /// <returns>The HD serial number of the C: drive</returns>
        private static string ObtainHardDriveSerialNumber()
        {
            string hdSerialNumber = string.Empty;

            System.Management.ManagementObjectSearcher searcher =
            new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            // Only the first reported drive is used. If there are none, an empty string is
            // returned.
            foreach (System.Management.ManagementObject wmi_HD in searcher.Get())
            {
                // Get the serial number
                if (wmi_HD["SerialNumber"] == null)
                {
                    // some HD's don't have a serial number, in which case
                    // get volume serial number
                    hdSerialNumber = ObtainHardDriveVolumeSerialNumber();
                    // The volume serial is used only when the first drive reports no serial
                    // number.
                    break;
                }

                hdSerialNumber = wmi_HD["SerialNumber"].ToString();
                break;
            }

            // Trimmed so that padding around the serial does not change the generated key.
            return hdSerialNumber.Trim();
        }

        /// <summary>
        /// Obtains the hard drive overall volume serial number
        /// </summary>
        /// <returns>The HD serial number of the C: drive</returns>
        private static string ObtainHardDriveVolumeSerialNumber()
        {
            // incase we fail, we need a valid hdSerialNumber to use.
            string hdSerialNumber = "6958";

            // Takes the first logical disk that reports a volume serial. If none does, the default
            // above is kept.
            System.Management.ManagementObjectSearcher searcher =
            new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");
            if (searcher != null)
            {
                foreach (System.Management.ManagementObject wmi_HD in searcher.Get())
                {
                    // Get the serial number
                    if (wmi_HD["VolumeSerialNumber"] != null)
                    {
                        hdSerialNumber = wmi_HD["VolumeSerialNumber"].ToString();
                        break;
                    }
                }
            }

            return hdSerialNumber;
        }

        /// <summary>
        /// Generates a machine-specific Licence key
        /// </summary>
        /// <param name="productKey"></param>
        /// <param name="machineID"></param>
        /// <returns></returns>
        private static string GenerateMachineLicenceKey(string productKey, string machineID)
        {
            // remove hyphens
            string result = productKey;
            // Example: "ABCD-EFGH" becomes "ABCDEFGH". Inserting '1' at 4 gives "ABCD1EFGH", and
            // inserting '2' at 9 then gives "ABCD1EFGH2".
            result = result.Replace("-", "");

            // insert characters from HD serial
            result = result.Insert(4, machineID[0].ToString());
            result = result.Insert(9, machineID[1].ToString());
            result = result.Insert(14, machineID[2].ToString());
            result = result.Insert(19, machineID[3].ToString());
            result = result.Insert(24, machineID[4].ToString());
            result = result.Insert(29, machineID[5].ToString());
            result = result.Insert(34, machineID[6].ToString());
            result = result.Insert(39, machineID[7].ToString());

            return result;
        }

        /// <summary>
        /// Obtains licence key infomration form the given licence file
        /// </summary>
        /// <param name="filename">path to the license file</param>
        /// <param name="productKey">out parameter for the product key</param>
        /// <param name="activationCode">out parameter for the activation code</param>
        /// <returns>True if successful</returns>
        private static bool RetrieveLicenceKeyData(string filename, ref string productKey, ref string activationCode)
        {
            bool success = false;

            // declare readers for out use
            TextReader reader = null;

            // open the file. If it can't be opened we fail
            try
            {
                // open reader
                reader = new StreamReader(filename);

                // read the file
                string text = reader.ReadToEnd();

                // decrypt it
                text = Encryption.Decrypt(Constants.DecryptionGuid, text);

                // extract activation code section
                int startIndex = text.IndexOf(ActivationCodeOpenTag) + ActivationCodeOpenTag.Length;
                // A missing close tag gives -1 here, so Substring throws and the catch returns
                // false.
                int endIndex = text.IndexOf(ActivationCodeCloseTag);
                productKey = text.Substring(startIndex, endIndex - startIndex);

                // extract product key section
                startIndex = text.IndexOf(ProductKeyOpenTag) + ProductKeyOpenTag.Length;
                endIndex = text.IndexOf(ProductKeyCloseTag);
                activationCode = text.Substring(startIndex, endIndex - startIndex);

                // close file
                reader.Close();

                // ensure license keys are present
                success = (productKey.Length > 0 &&
                    activationCode.Length > 0);
            }
            catch
            {
                // On any failure both outputs are emptied, so callers never see partial values.
                productKey = string.Empty;
                activationCode = string.Empty;
                success = false;
                if (reader != null)
                    reader.Close();
            }

            return success;
        }

        #endregion

        #region Private Trial Version Methods

        private static string GetTrialVersionFilename()
        {
            string filename = string.Empty;

            // append path to app common data                
            filename = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            
            // add extra data
            filename += "\\QSPODOCL";
            return filename;
        }

        /// <summary>
        /// Retrieves information about how long this application has been installed for
        /// </summary>
        /// <param name="filename">Path to the licence file</param>
        /// <param name="installedDateTime">out parameter to store the installed date and time</param>
        /// <param name="lastRunDateTime">out parameter to store the last time the app was run</param>
        /// <returns>False if the file was corrupted</returns>
        private static bool GetDateTimeInstalled(string filename, out long installedDateTime, out long lastRunDateTime)
        {
            bool success = true;

            // declare readers for out use
            TextReader reader = null;

            // open the file. If it can't be opened we fail
            try
            {
                // open reader
                reader = new StreamReader(filename);

                // read the file
                string text = reader.ReadToEnd();

                // decrypt it
                text = Encryption.Decrypt(Constants.DecryptionGuid, text);

                // extract installed date
                int startIndex = text.IndexOf(InstallDateOpenTag) + InstallDateOpenTag.Length;
                // Values are DateTime ticks, as written by GenerateNewLicenceFile and
                // WriteOutTrialVersionDateTimes. Non-numeric text makes ToInt64 throw, which the
                // catch turns into false.
                int endIndex = text.IndexOf(InstallDateCloseTag);
                installedDateTime = System.Convert.ToInt64(text.Substring(startIndex, endIndex - startIndex));

                // extract last run date
                startIndex = text.IndexOf(LastRunDateOpenTag) + LastRunDateOpenTag.Length;
                endIndex = text.IndexOf(LastRunDateCloseTag);
                lastRunDateTime = System.Convert.ToInt64(text.Substring(startIndex, endIndex - startIndex));

                // close file
                reader.Close();
            }
            catch
            {
                // The out parameters must be assigned on every path. Zero is returned alongside a
                // false result.
                installedDateTime = 0;
                lastRunDateTime = 0;
                success = false;
                if (reader != null)
                    reader.Close();
            }

            return success;
        }

        /// <summary>
        /// Writes out the last run date and last installed date to the file
        /// </summary>
        /// <param name="filename">path to licence file</param>
        /// <param name="installedDateTime">The date-time it was first installed</param>
        /// <param name="currentDateTime">the current date + time</param>
        /// <returns>False if the file was corrupted</returns>
        private static bool WriteOutTrialVersionDateTimes(string filename, long installedDateTime, long currentDateTime)
        {
            bool success = false;

            // declare readers for out use
            TextReader reader = null;
            TextWriter writer = null;

            // open the file. If it can't be opened we fail
            try
            {
                // open reader
                reader = new StreamReader(filename);

                // read the file
                string text = reader.ReadToEnd();

                // decrypt it
                text = Encryption.Decrypt(Constants.DecryptionGuid, text);

                // close file
                reader.Close();

                // re-open file for writing
                writer = new StreamWriter(filename);

                // rewrite installed date
                int startIndex = text.IndexOf(InstallDateOpenTag) + InstallDateOpenTag.Length;
                int endIndex = text.IndexOf(InstallDateCloseTag);
                // Only the text between the tags is replaced, so the other sections, including any
                // key sections, are kept.
                text = text.Remove(startIndex, endIndex-startIndex);
                text = text.Insert(startIndex, installedDateTime.ToString());

                // write last run time
                startIndex = text.IndexOf(LastRunDateOpenTag) + LastRunDateOpenTag.Length;
                endIndex = text.IndexOf(LastRunDateCloseTag);
                text = text.Remove(startIndex, endIndex - startIndex);
                text = text.Insert(startIndex, currentDateTime.ToString());

                // ecrypt it
                text = Encryption.Encrypt(Constants.DecryptionGuid, text);

                // write it out
                writer.Write(text);

                // close file
                writer.Close();
            }
            catch
            {
                if (reader != null)
                    reader.Close();
                if (writer != null)
                    writer.Close();
            }

            return success;
        }

        /// <summary>
        /// Generates a new license file if one doesn't already exist
        /// </summary>
        /// <param name="licenceFile">file to write to</param>
        /// <param name="installedDateTime">The time of installation</param>
        /// <param name="currentDateTime">The current time</param>
        /// <returns>False if the file could not be written to</returns>
        private static bool GenerateNewLicenceFile(string licenceFile, DateTime installedDateTime, DateTime currentDateTime)
        {
            bool success = false;
            // There is no catch here, so an unwritable path throws out to InitTrialVersion and
            // then Main.
            TextWriter writer = new StreamWriter(licenceFile);
            if (writer != null)
            {
                // A new file holds only the two dates. WriteValidLicenceInfo later adds the key
                // sections inside ROOT.
                string licenceInfo = RootOpenTag;
                // write out installed date as a string
                licenceInfo += InstallDateOpenTag;
                licenceInfo += installedDateTime.Ticks;
                licenceInfo += InstallDateCloseTag;

                // write out last run date (which should equal installed date)
                licenceInfo += LastRunDateOpenTag;
                licenceInfo += currentDateTime.Ticks;
                licenceInfo += LastRunDateCloseTag;

                licenceInfo += RootCloseTag;

                // encrypt whole file
                licenceInfo = Encryption.Encrypt(Constants.DecryptionGuid, licenceInfo);

                // write file out
                writer.Write(licenceInfo);

                // close file
                writer.Close();

                success = true;
            }

            return success;
        }


        /// <summary>
        /// Writes out activation details to a licence file
        /// </summary>
        /// <param name="licenceFile">name of licence file to use </param>
        /// <param name="licenceKey">license key we generated from the web service</param>
        /// <param name="productKey">The product key we entered</param>
        /// <param name="appID">The applications GUID</param>
        /// <returns>True if successfully saved</returns>
        private static bool WriteValidLicenceInfo(string licenceFile, string licenceKey,
            string productKey, string appID)
        {
            bool success = false;

            // declare readers for out use
            TextReader reader = null;
            TextWriter writer = null;

            // open the file. If it can't be opened we fail
            try
            {
                // open reader to get contents
                reader = new StreamReader(licenceFile);

                // read the file
                string text = reader.ReadToEnd();

                // close file
                reader.Close();
                // Cleared so that the catch does not close the reader a second time.
                reader = null;

                // decrypt it
                text = Encryption.Decrypt(Constants.DecryptionGuid, text);

                // remove file end tag
                text = text.Replace(RootCloseTag, "");

                // remove hidden attribute so the file can be written
                File.SetAttributes(licenceFile, FileAttributes.Normal);

                // open writer to overwrite data
                writer = new StreamWriter(licenceFile);

                // now write data back - new data goes at the end, before the closing root tag
                text += ProductKeyOpenTag;
                text += productKey;
                text += ProductKeyCloseTag;
                // If this runs again, a second pair of sections is appended. The readers use
                // IndexOf, so the first pair is the one read back.
                text += ActivationCodeOpenTag;
                text += licenceKey;
                text += ActivationCodeCloseTag;

                text += RootCloseTag;

                // ecrypt it
                text = Encryption.Encrypt(Constants.DecryptionGuid, text);

                // write it out
                writer.Write(text);

                // close file
                writer.Close();

                // make file hidden
                File.SetAttributes(licenceFile, FileAttributes.Hidden);

                success = true;
            }
            catch
            {
                if (reader != null)
                    reader.Close();
                if (writer != null)
                    writer.Close();
            }

            return success;
        }

        #endregion

    }
}
