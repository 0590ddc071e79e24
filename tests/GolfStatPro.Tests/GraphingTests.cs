/*
 * Tests CGraphing and CHandicap. The first class builds DataSets in memory that match the columns
 * of the stored procedures; the second runs against a freshly copied database. HoleRows places
 * score-par pairs into columns 2 and 3 of a 14-column table. That is enough for CGraphing to count
 * score types without a Database, so null is passed for it. The database class saves one-hole
 * rounds whose total is the hole score, on a tee with rating 70 and slope 113. Each differential
 * is therefore simply total minus 70.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    public class GraphingTests
    {
        // GetScoresForHoles rows: column 2 the score, 3 the par, 13 the hole number.
        private static DataSet HoleRows(params int[] scoreParPairs)
        {
            // Fourteen columns are made so that index 13 exists; columns that are not set stay
            // DBNull.
            DataTable table = new DataTable();
            for (int c = 0; c < 14; c++)
                table.Columns.Add("c" + c, typeof(int));
            for (int i = 0; i < scoreParPairs.Length; i += 2)
            {
                DataRow row = table.NewRow();
                row[2] = scoreParPairs[i];
                row[3] = scoreParPairs[i + 1];
                // Hole numbers count from 1: pair index 0 gives hole 1, index 2 gives hole 2.
                row[13] = i / 2 + 1;
                table.Rows.Add(row);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        [Fact]
        public void HoleScoresAreCountedByScoreTypeAgainstParInOptionOrderAndColours()
        {
            COptions options = new COptions();
            options.AlbatrossColour = Color.Gold;
            options.BogeyColour = Color.Red;
            options.OtherColour = Color.Black;
            // albatross, eagle, birdie, two pars, bogey, double, and +3 / -4 falling to other
            DataSet rows = HoleRows(2, 5, 2, 4, 2, 3, 4, 4, 3, 3, 5, 4, 6, 4, 7, 4, 1, 5);

            CGraphData data = new CGraphing(null, options).GetScoresForHolePar(rows, "Ann Smith", 1);

            // Differences from par: -3, -2, -1, 0, 0, +1, +2, +3, -4. In ScoreType order the +3
            // and -4 both fall to other, which gives {1,1,1,2,1,1,2}.
            Assert.Equal(new double[] { 1, 1, 1, 2, 1, 1, 2 }, data.values);
            Assert.Equal(7, data.labels.Length);
            Assert.Equal(Color.Gold, data.colours[(int)COptions.ScoreType.ALBATROSS]);
            Assert.Equal(Color.Red, data.colours[(int)COptions.ScoreType.BOGEY]);
            Assert.Equal(Color.Black, data.colours[(int)COptions.ScoreType.OTHER]);
            Assert.Contains("Ann Smith", data.Title);
        }

        [Fact]
        public void RoundsCurveHasAPointPerRoundAndAYRangeHoldingTheScores()
        {
            DataTable table = new DataTable();
            for (int c = 0; c < 9; c++)
                table.Columns.Add("c" + c, c == 4 ? typeof(DateTime) : typeof(int));
            table.Rows.Add(1, 0, 72, 72, new DateTime(2024, 5, 1), 0, 0, 0, 10);
            table.Rows.Add(1, 0, 95, 72, new DateTime(2024, 5, 8), 0, 0, 0, 11);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);

            CGraphData data = new CGraphing(null, new COptions()).GetRounds(ds, "Ann Smith", 1, false,
                new DateTime(2024, 4, 1), new DateTime(2024, 6, 1));

            CGraphDataItem curve = (CGraphDataItem)Assert.Single(data.dataItemList);
            Assert.Equal("Ann Smith", curve.ItemName);
            // X values are the rounds' ordinal positions, 1 and 2, not dates. Y values are the
            // totals as doubles.
            Assert.Equal(new object[] { 1.0, 2.0 }, curve.valuesXList.ToArray());
            Assert.Equal(new object[] { 72.0, 95.0 }, curve.valuesYList.ToArray());
            // Only containment is checked, not how much padding the range adds.
            Assert.True(data.YScaleStart <= 72 && data.YScaleEnd >= 95);
        }

        [Fact]
        public void UkHandicapOfAScratchOrPlusPlayerMovesInTheLowestCategory()
        {
            int[] pars = new int[18], scores = new int[18];
            for (int h = 0; h < 18; h++)
                pars[h] = scores[h] = 4;

            // 72 on a scratch score of 70 is 2 over: past the lowest category's buffer of 1, so 0.1 on
            Assert.Equal(0.1, CHandicap.CalculateNewUKHandicap(1, 72, 0.0, scores, pars, 70).Value, 6);
            // A plus handicap of -2.0 rises by the same 0.1, to -1.9.
            Assert.Equal(-1.9, CHandicap.CalculateNewUKHandicap(1, 72, -2.0, scores, pars, 70).Value, 6);
        }
    }

    // Every test starts from a fresh copy of the template database
    [Collection("Database")]
    public class GraphingDatabaseTests
    {
        private readonly Database db;
        private readonly CPlayer player = new CPlayer();
        private readonly CCourse course = new CCourse();

        // A player and a one-hole par 4 course whose tee has a course rating of 70 and slope 113
        public GraphingDatabaseTests()
        {
            // Every test starts from a fresh copy, just as in DatabaseTests.
            File.Delete(DatabaseInitialisation.GetDatabaseFilename());
            DatabaseInitialisation.InitDatabase();
            db = new Database();
            player.Forename = "Ann";
            player.Surname = "Lee";
            db.UpdatePlayer(player);
            course.Name = "Links";
            course.NumHoles = 1;
            CTee tee = new CTee();
            tee.Name = "White";
            tee.TeeColour = Color.White;
            tee.CourseRating = 70.0;
            tee.SlopeRating = 113;
            course.tees.Add(tee);
            CHole hole = new CHole();
            hole.Number = 1;
            CHoleTee holeTee = new CHoleTee();
            holeTee.Tee = tee;
            holeTee.Par = 4;
            hole.HoleTees.Add(holeTee);
            course.holes.Add(hole);
            db.UpdateCourse(course);
        }

        // Round totals are stored as given; the one hole takes the total as its score
        private void AddRound(int daysAgo, int total, bool countToHandicap, int tee = 0)
        {
            CRound round = new CRound();
            round.Player = player;
            round.Course = course;
            round.Tee = (CTee)course.tees[tee];
            // Start and end are both midnight daysAgo days back, so rounds added with different
            // daysAgo values sort by date.
            round.StartTime = round.EndTime = DateTime.Now.Date.AddDays(-daysAgo);
            round.HolesPlayed = 1;
            round.CountToHandicap = countToHandicap;
            round.BagClubs = new ArrayList(new int[] { 20 });
            CHoleScore score = new CHoleScore();
            score.Hole = (CHole)course.holes[0];
            score.Score = total;
            round.TotalScore = total;
            round.holes.Add(score);
            db.UpdateRound(round);
        }

        [Fact]
        public void UsHandicapComesFromTheStoredRoundsThatCountTowardsIt()
        {
            // differentials 20, 11, 15, 25, 18, oldest first; the 72 does not count
            int[] totals = { 90, 81, 85, 95, 88 };
            // Rounds are dated 30 down to 26 days ago, so the first total is the oldest.
            for (int i = 0; i < totals.Length; i++)
                AddRound(30 - i, totals[i], true);
            AddRound(1, 72, false);

            // The current 92 gives a differential of 22, which does not change the lowest stored
            // value of 11.
            double? handicap = CHandicap.CalculateNewUSHandicap(player.PlayerID, 92, null, new int[18], new int[18], 70.0, 113);

            // six rounds use the lowest differential: 11 * 0.96 = 10.56, truncated to 10.5
            Assert.Equal(10.5, handicap);
        }

        [Fact]
        public void UsHandicapTakesTheMostRecentRatedRoundsAndTruncatesToATenth()
        {
            // differentials 15 four times, then the newest round's 10: 10 * 0.96 is 9.6 exactly
            foreach (int total in new int[] { 85, 85, 85, 85, 80 })
                AddRound(30, total, true);
            // The current 90 gives 20, so the lowest of the six is the newest round's 10.
            Assert.Equal(9.6, CHandicap.CalculateNewUSHandicap(player.PlayerID, 90, null, new int[18], new int[18], 70.0, 113));

            // three old rounds of 0 and two of 1, then 17 of 20 with three unrated rounds among
            // them: the newest 19 rated rounds and this one take 1, 1 and eight 20s, 16.2 * 0.96
            CTee red = new CTee();
            // The Red tee has no ratings, so rounds played from it are unrated.
            red.Name = "Red";
            red.TeeColour = Color.Red;
            course.tees.Add(red);
            CHoleTee holeTee = new CHoleTee();
            holeTee.Tee = red;
            holeTee.Par = 4;
            ((CHole)course.holes[0]).HoleTees.Add(holeTee);
            db.UpdateCourse(course);
            // 70 and 71 give differentials of 0 and 1.
            foreach (int total in new int[] { 70, 70, 70, 71, 71 })
                AddRound(29, total, true);
            // i % 7 == 3 holds for i = 3, 10 and 17, so three 71s go on the unrated Red tee and
            // seventeen 90s, each a differential of 20, go on White.
            for (int i = 0; i < 20; i++)
                AddRound(28 - i, (i % 7 == 3) ? 71 : 90, true, (i % 7 == 3) ? 1 : 0);
            // The ten lowest are 1, 1 and eight 20s: 162 / 10 = 16.2, and 16.2 * 0.96 = 15.552,
            // truncated to 15.5.
            Assert.Equal(15.5, CHandicap.CalculateNewUSHandicap(player.PlayerID, 90, null, new int[18], new int[18], 70.0, 113));
        }

        [Fact]
        public void HomePageHoleScoresArePercentagesOfTheStoredHoles()
        {
            // On a par 4, scores of 3, 4, 4 and 5 are one birdie, two pars and one bogey. Using
            // the score as daysAgo gives each round its own date.
            foreach (int score in new int[] { 3, 4, 4, 5 })
                AddRound(score, score, false);
            COptions options = new COptions();
            db.GetOptions(options);

            CGraphData data = new CGraphing(db, options).GetDataForGraph(CGraphing.GraphTypes.HOLESCORES, player.PlayerID,
                -1, -1, -1, -1, -1, new DateTime(1754, 1, 1), DateTime.Now, true);

            Assert.True(data.Percentage);
            // As percentages of 4 holes: birdie 25, par 50, bogey 25, in ScoreType order.
            Assert.Equal(new double[] { 0, 0, 25, 50, 25, 0, 0 }, data.values);
            Assert.Equal(options.BirdieColour, data.colours[(int)COptions.ScoreType.BIRDIE]);
        }
    }
}
