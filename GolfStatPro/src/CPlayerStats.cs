/*
 * Turns a player's hole-by-hole and round-by-round scores within a date range into summary
 * statistics. The constructor first runs the GetScoresForHoles stored procedure and passes its
 * rows to CalculateHoleBasedStats. That method fills the putting, accuracy and recovery figures.
 * It then runs GetRoundsPlayedData, keeps that DataSet as GraphData and passes it to
 * CalculateRoundBasedStats for the round totals. Both calculation methods read result columns by
 * position, so the column order of each stored procedure must stay fixed.
 */
using System.Data;

namespace GolfStatPro
{
    /// <summary>
    /// Calculates a player's statistics over a date range.
    /// </summary>
    public class CPlayerStats
    {
        private Database db;
        /// <summary>
        /// Holds the DataSet from GetRoundsPlayedData exactly as returned, so callers see the same
        /// rows the round statistics were built from.
        /// </summary>
        public DataSet GraphData;

        // define statistics showing a percentage
        public double? DrivingAccuracy;
        /// <summary>
        /// Each of these is null when no hole qualified for its denominator. The percentage values
        /// run from 0 to 100, while PuttsPerRound and PuttsPerHole are averages.
        /// </summary>
        public double? Gir;
        public double? Scrambling;
        public double? PuttsPerRound;
        public double? PuttsPerHole;
        public double? HazardSave;
        public double? Bounceback;

        // define some overall round statistics
        public int RoundsPlayed;
        public double? AverageRound;
        /// <summary>
        /// Both best-round values stay null when the round query returns no rows.
        /// </summary>
        public int? BestRound;
        public int? BestRoundInRelationToPar;

        public CPlayerStats(int playerID, Database database, System.DateTime startDate,
            System.DateTime endDate)
        {
            DataSet results = null;

            // obtain database object for use in later processing
            db = database;

            // generate stats for individual holes. We need to pass in the parameters to 
            // this function in the order of the stored procedure (and actually
            // all must be passed in)
            object[] parameters = new object[]
            {
                playerID,
                -1,
                -1,
                -1,
                -1,
                -1,
                startDate,
                endDate
            };
            // The value, name and type arrays are matched by index. Reordering one without the
            // others would bind values to the wrong parameters.
            string[] parameterNames = new string[]
            {
                "@PlayerID",
                "@CourseID",
                "@TeeID",
                "@Hole",
                "@Par",
                "@TeeOffClub",
                "@Start",
                "@End"
            };
            SqlDbType[] parameterTypes = new SqlDbType[]
            {
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.DateTime,
                SqlDbType.DateTime
            };
            // Course, tee, hole, par and tee-off club are all sent as -1; only the player and the
            // two dates come from the caller.
            results = database.ExecuteStoredProc(
                "GetScoresForHoles", parameters,
                parameterNames, parameterTypes);
            CalculateHoleBasedStats(results);

            // generate round-based stats in the order of the stored procedure
            object[] parameters2 = new object[]
            {
                playerID,
                -1,
                -1,
                startDate,
                endDate
            };
            string[] parameterNames2 = new string[]
            {
                "@PlayerID",
                "@CourseID",
                "@TeeID",
                "@Start",
                "@End"
            };
            SqlDbType[] parameterTypes2 = new SqlDbType[]
            {
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.DateTime,
                SqlDbType.DateTime
            };
            results = database.ExecuteStoredProc(
                "GetRoundsPlayedData", parameters2,
                parameterNames2, parameterTypes2);
            // The same DataSet is both exposed and processed, so CalculateRoundBasedStats must not
            // change it.
            GraphData = results;        
            CalculateRoundBasedStats(results);
        }

        /// <summary>
        /// Picks the best round and the mean gross score in one pass over the rounds table.
        /// </summary>
        private void CalculateRoundBasedStats(DataSet data)
        {
            int runningTotal = 0;
            foreach (DataRow round in data.Tables[0].Rows)
            {
                // Column 2 is read as the round's total strokes and column 3 as its par, e.g. 78
                // and 72 give toPar = 6.
                int total = System.Convert.ToInt32(round.ItemArray[2]);
                int par = System.Convert.ToInt32(round.ItemArray[3]);
                int toPar = total - par;

                // test for best round
                if (!BestRoundInRelationToPar.HasValue || toPar < BestRoundInRelationToPar.Value)
                {
                    // The best round is judged against par, not by raw score, so 80 on a par 74
                    // (+6) beats 78 on a par 71 (+7). The strict < keeps the earliest of tied
                    // rounds.
                    BestRound = total;
                    BestRoundInRelationToPar = toPar;
                }

                // accumulate running total
                runningTotal += total;
            }

            // With no rows, RoundsPlayed is 0 and AverageRound is null, which avoids a divide by
            // zero. Two rounds of 72 and 78 give 150 / 2 = 75.
            RoundsPlayed = data.Tables[0].Rows.Count;
            if (RoundsPlayed > 0)
                AverageRound = ((double)runningTotal) / RoundsPlayed;
            else
                AverageRound = null;
        }

        /// <summary>
        /// Walks every hole row once, counting hits and eligible holes for each statistic, and then
        /// turns the counts into percentages and averages.
        /// </summary>
        private void CalculateHoleBasedStats(DataSet data)
        {
            // init counters for calculating stats
            int numCountedForDriving = 0;
            // Only holes with a recorded putt count are counted here. This count is the
            // denominator for putts, GIR and scrambling, so holes without putts are left out of
            // all three.
            int numCountedForPuttsPerRound = 0;
            int numCountedForHazardSave = 0;
            int numCountedForABounceback = 0;
            int numDrivingHits = 0;
            int numGirHits = 0;
            int numSaves = 0;
            int numTotalPutts = 0;
            int numHazardSaves = 0;
            int numBouncebackHits = 0;
            // Carries the previous row's result into the next iteration. It therefore depends on
            // the row order the stored procedure returns.
            bool isPrevHoleOverPar = false;

            foreach (DataRow hole in data.Tables[0].Rows)
            {
                int holeScore = System.Convert.ToInt32(hole.ItemArray[2]);
                int holePar = System.Convert.ToInt32(hole.ItemArray[3]);
                int? putts = null;
                // A DBNull column leaves its nullable value null, so a missing figure excludes
                // that hole from the related statistic rather than counting as zero.
                if (hole.ItemArray[4] != System.DBNull.Value)
                {
                    putts = System.Convert.ToInt32(hole.ItemArray[4]);
                }
                bool? firHit = null;
                if (hole.ItemArray[5] != System.DBNull.Value)
                {
                    firHit = Database.ConvertBool(hole.ItemArray[5]);
                }
                int? penaltyStrokes = null;
                if (hole.ItemArray[6] != System.DBNull.Value)
                {
                    penaltyStrokes = System.Convert.ToInt32(hole.ItemArray[6]);
                }
                int? bunkerShots = null;
                if (hole.ItemArray[8] != System.DBNull.Value)
                {
                    bunkerShots = System.Convert.ToInt32(hole.ItemArray[8]);
                }

                // count numbers for putts
                if (putts != null)
                {
                    numTotalPutts += putts.Value;
                    ++numCountedForPuttsPerRound;
                }

                // count numbers for driving accuracy
                if (holePar != 3 && firHit != null)
                {
                    // Par 3 holes and holes with no fairway data are excluded from both the hits
                    // and the denominator.
                    if (firHit.Value == true)
                        ++numDrivingHits;
                    ++numCountedForDriving;
                }

                // count numbers for GIR and scrambling
                if (putts != null)
                {
                    // Strokes taken to reach the green are the score minus putts. A par 4 scored 4
                    // with 2 putts gives 2 <= 2, which counts as GIR. A par 4 scored 4 with 1 putt
                    // gives 3 > 2, so it is not GIR, but 4 <= 4 counts as a save.
                    int? strokesToGreen = (holeScore - putts);
                    int regulationStrokesToGreen = holePar - 2;
                    if (strokesToGreen <= regulationStrokesToGreen)
                        ++numGirHits;
                    else if (holeScore <= holePar)
                        ++numSaves;
                }

                // count numbers for hazard save (the likhood of going into a hazard
                // is nearly double from the tee then anywhere else on the course. Therefore stats here are based
                // on tee shot protocols)
                if ((penaltyStrokes != null && penaltyStrokes > 0) ||
                    (bunkerShots != null && bunkerShots > 0))
                {
                    // A hole counts as a hazard hole if it had any penalty stroke or bunker shot,
                    // and it is saved when scored at or under par.
                    ++numCountedForHazardSave;
                    if (holeScore <= holePar)
                        ++numHazardSaves;
                }

                // count numbers for bounceback
                if (isPrevHoleOverPar) 
                {
                    // Only holes that follow an over-par hole are eligible. For example, a bogey
                    // followed by a birdie counts as one hit out of one.
                    ++numCountedForABounceback;
                    if (holeScore < holePar)
                        ++numBouncebackHits;
                }

                // store status of previous hole
                isPrevHoleOverPar = holeScore > holePar;
            }

            // now calculate percentages
            DrivingAccuracy = null;
            // Every result is reset to null first, so a statistic with no eligible holes reads as
            // null rather than keeping an earlier value.
            PuttsPerHole = null;
            PuttsPerRound = null;
            Gir = null;
            Scrambling = null;
            HazardSave = null;
            Bounceback = null;
            if (numCountedForDriving > 0)
                DrivingAccuracy = 100 * ((double)numDrivingHits / (double)numCountedForDriving);
            if (numCountedForPuttsPerRound > 0)
            {
                // The putt count is scaled to an 18-hole round. For example, 60 putts over 36
                // holes gives 60 / (36 / 18) = 30.
                PuttsPerRound = numTotalPutts / ((double)numCountedForPuttsPerRound / 18);
                PuttsPerHole = (double)numTotalPutts / (double)numCountedForPuttsPerRound;
                Gir = 100 * ((double)numGirHits / (double)numCountedForPuttsPerRound);
                // Scrambling is measured only over holes that missed GIR. For example, 10 putted
                // holes with 6 GIR and 2 saves give 2 / 4 = 50%. If every hole hit GIR, Scrambling
                // stays null.
                if (numCountedForPuttsPerRound > numGirHits)
                    Scrambling = 100 * ((double)numSaves /
                        (double)(numCountedForPuttsPerRound - numGirHits));
            }
            if (numCountedForHazardSave > 0)
                HazardSave = 100 * ((double)numHazardSaves / (double)numCountedForHazardSave);
            if (numCountedForABounceback > 0)
                Bounceback = 100 * ((double)numBouncebackHits / (double)numCountedForABounceback);
        }
    }
}
