/*
 * Holds one player's details as plain get/set properties over private fields, with no checks or
 * conversion on any value that is set.
 */
namespace GolfStatPro
{
    public class CPlayer
    {
        private int playerID;
        private string forename;
        private string surname;
        private string address;
        private string phoneNo;
        private string mobileNo;
        /// <summary>
        /// Nullable, so a player can have no handicap at all, which stays distinct from a handicap
        /// of 0.
        /// </summary>
        private double? handicap;
        private string picturePath;

        public CPlayer()
        {
            // -1 marks a player not yet stored
            playerID = -1;
        }

        /// <summary>
        /// The setter accepts any value, so the -1 marker lasts only until something assigns an ID.
        /// </summary>
        public int PlayerID
        {
            get { return playerID; }
            set { playerID = value; }
        }

        public string Forename
        {
            get { return forename; }
            set { forename = value; }
        }

        public string Surname
        {
            get { return surname; }
            set { surname = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string PhoneNo
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }

        public string MobileNo
        {
            get { return mobileNo; }
            set { mobileNo = value; }
        }

        public double? Handicap
        {
            get { return handicap; }
            set { handicap = value; }
        }

        /// <summary>
        /// Only the path text is held; no image is loaded or checked here.
        /// </summary>
        public string PicturePath
        {
            get { return picturePath; }
            set { picturePath = value; }
        }
    }
}
