namespace GolfStatPro
{
    using System.Collections;
    using System;

    /// <summary>
    /// Stores data for a round of golf
    /// </summary>
    public class CRound
    {
        #region Public member variables

        /// <summary>
        /// Starts empty, never null, so callers can add holes without a null check; entries are
        /// untyped, so readers must cast each one.
        /// </summary>
        public ArrayList holes;

        #endregion

        #region Private member variables

        /// <summary>
        /// Null until BagClubs is set; the constructor does not create this list.
        /// </summary>
        private ArrayList bagClubs;
        private DateTime startTime;
        private DateTime endTime;
        private int totalScore;
        private CPlayer player;
        private CCourse course;
        private CTee tee;
        private int roundID;
        private int holesPlayed;
        private Boolean fairwayDrive;
        private Boolean teeOffClub;
        private Boolean sandShots;
        private Boolean roughShots;
        private Boolean drops;
        private Boolean putts;
        private Boolean countToHandicap;
        /// <summary>
        /// Stays null until a value is assigned, so null means no net score is set for this round
        /// yet.
        /// </summary>
        private int? netScore;
        /// <summary>
        /// Null until assigned, separate from OldHandicap, so a round can keep both values.
        /// </summary>
        private double? newHandicap;
        private double? oldHandicap;
        private string notes;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CRound()
        {
            holes = new ArrayList();
            // A fresh round carries -1 rather than 0 until RoundID is set.
            roundID = -1;
        }

        /// <summary>
        /// Gets/Sets the list of clubs in the bag for this round
        /// </summary>
        public ArrayList BagClubs
        {
            // Returns the same list instance, so changes a caller makes show up in this round.
            get { return bagClubs; }
            set { bagClubs = value; }
        }

        /// <summary>
        /// Gets/Sets the start time for the round
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// Gets/Sets the end time of the round
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Gets/Sets the total score for the round
        /// </summary>
        public int TotalScore
        {
            get { return totalScore; }
            set { totalScore = value; }
        }

        /// <summary>
        /// Gets/Sets the player to whom this course belongs
        /// </summary>
        public CPlayer Player
        {
            get { return player; }
            set { player = value; }
        }

        /// <summary>
        /// Gets/Sets the course for this round
        /// </summary>
        public CCourse Course
        {
            get { return course; }
            set { course = value; }
        }

        /// <summary>
        /// Gets/Sets the tee that we are playing off of
        /// </summary>
        public CTee Tee
        {
            get { return tee; }
            set { tee = value; }
        }

        /// <summary>
        /// Gets/Sets the ID of this round
        /// </summary>
        public int RoundID
        {
            // Holds -1 for a round built by the constructor and not yet given an ID.
            get { return roundID; }
            set { roundID = value; }
        }

        /// <summary>
        /// Gets/Sets the number of holes played this round
        /// </summary>
        public int HolesPlayed
        {
            // Set independently of the holes list; nothing here keeps the two counts in step.
            get { return holesPlayed; }
            set { holesPlayed = value; }
        }

        /// <summary>
        /// Gets/Sets whether we are tracking fairway driving
        /// </summary>
        public Boolean FairwayDrive
        {
            // These tracking flags all default to false, so a new round tracks none of them until
            // set.
            get { return fairwayDrive; }
            set { fairwayDrive = value; }
        }

        /// <summary>
        /// Gets/Sets whether we are tracking teeing off with the same club
        /// </summary>
        public Boolean TeeOffClub
        {
            get { return teeOffClub; }
            set { teeOffClub = value; }
        }

        /// <summary>
        /// Gets/Sets whether we are tracking bunker shots
        /// </summary>
        public Boolean SandShots
        {
            get { return sandShots; }
            set { sandShots = value; }
        }

        /// <summary>
        /// Gets/Sets whether we are tracking rough shots
        /// </summary>
        public Boolean RoughShots
        {
            get { return roughShots; }
            set { roughShots = value; }
        }
        
        /// <summary>
        /// Gets/Sets whether we are tracking drops
        /// </summary>
        public Boolean Drops
        {
            get { return drops; }
            set { drops = value; }
        }

        /// <summary>
        /// Gets/Sets whether we are tracking putts
        /// </summary>
        public Boolean Putts
        {
            get { return putts; }
            set { putts = value; }
        }


        /// <summary>
        /// Gets/Sets whether this round should affect the players handicap
        /// </summary>
        public Boolean CountToHandicap
        {
            // Defaults to false, so a new round does not count toward the handicap unless this is
            // set.
            get { return countToHandicap; }
            set { countToHandicap = value; }
        }

        /// <summary>
        /// Gets/Sets what the net score was (calculated once round is completed)
        /// </summary>
        public int? NetScore
        {
            // Not computed by this class; it holds whatever was last assigned, or null.
            get { return netScore; }
            set { netScore = value; }
        }

        /// <summary>
        /// Gets/Sets the new handicap for the player (calculated once round is completed)
        /// </summary>
        public Double? NewHandicap
        {
            get { return newHandicap; }
            set { newHandicap = value; }
        }

        /// <summary>
        /// Gets/Sets the old handicap for the player when the round was started
        /// </summary>
        public Double? OldHandicap
        {
            // Null until set, which keeps "no handicap recorded" distinct from a handicap of zero.
            get { return oldHandicap; }
            set { oldHandicap = value; }
        }

        /// <summary>
        /// Gets/Sets Notes
        /// </summary>
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
    }
}
