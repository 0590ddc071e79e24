using System;

namespace GolfStatPro
{
    class CHoleScore : Object
    {
        //  gross score for a hole
        private int score;

        // net score for a hole
        private int? netScore;

        // optional score variables
        private int? putts;
        private bool? fairwayDrive;
        private int? bunkerShots;
        private int? roughShots;
        /// <summary>
        /// Null means not recorded, which differs from 0 drops taken.
        /// </summary>
        private int? drops;
        /// <summary>
        /// Holds a club ID as a number; null when no tee club was chosen.
        /// </summary>
        private int? teeOffClub;
        private int holeScoreID;

        /// <summary>
        /// Null until linked; nothing here keeps it in step with any tee data.
        /// </summary>
        private CHole hole;


        public CHoleScore()
        {
            // -1 marks a score not yet given a stored ID.
            holeScoreID = -1;
        }

        ///***** PROPERTIES *****/

        // hole score
        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        // handicap adjusted hole score, optional
        public int? NetScore
        {
            get { return netScore; }
            set { netScore = value; }
        }
        
        // number of putts (nullable if not filled in)
        public int? Putts
        {
            get { return putts; }
            set { putts = value; }
        }
        
        // boolean - did you get a fairway drive (nullable if not filled in)
        public bool? FairwayDrive
        {
            get { return fairwayDrive; }
            set { fairwayDrive = value; }
        }

        
        // bunker shots (nullable if not filled in as still optional)
        public int? BunkerShots
        {
            get { return bunkerShots; }
            set { bunkerShots = value; }
        }

        
        // rough shots (nullable if not filled in as still optional)
        public int? RoughShots
        {
            get { return roughShots; }
            set { roughShots = value; }
        }

        public int? Drops
        {
            get { return drops; }
            set { drops = value; }
        }

        public int? TeeOffClub
        {
            get { return teeOffClub; }
            set { teeOffClub = value; }
        }

        public int HoleScoreID
        {
            get { return holeScoreID; }
            set { holeScoreID = value; }
        }

        public CHole Hole
        {
            get { return hole; }
            set { hole = value; }
        }
    }
}
