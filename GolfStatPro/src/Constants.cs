namespace GolfStatPro
{
    /// <summary>
    /// Values shared across the application
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The handicap systems; OptionsDlg shows value - 1 as the combo index
        /// </summary>
        public enum HandicapType
        {
            English = 1,
            US = 2
        }

        /// <summary>
        /// Keys the encryption of the trial/licence file
        /// </summary>
        public const string DecryptionGuid = "6b937ecc-6f31-4e26-b5e1-661e65c7fb98";

        /// <summary>
        /// The program's GUID, sent with the product key when registering
        /// </summary>
        public const string ApplicationGuid = "6410980e-9ee4-4f1e-8004-cca71c2f53dc";

        /// <summary>
        /// Short club names, indexed by club ID (see ClubSelectionControl.LoadClubDefinitions)
        /// </summary>
        public static readonly string[] ClubStrings =
        {
            "1W", "2W", "3W", "4W", "5W", "7W", "9W", "11W",
            "1I", "2I", "3I", "4I", "5I", "6I", "7I", "8I", "9I",
            "PW", "SW", "LW", "Putt"
        };
    }
}
