/*
 * Tests the Database layer and its stored procedures against a real copy of the template database.
 * xUnit builds a new instance for each test, so the constructor deletes the file and runs
 * InitDatabase again, giving every test a fresh copy. Players, courses and rounds are created
 * through the TestData helpers, and each test saves them, reads them back, or deletes them through
 * Database. Two helpers call GetRoundsPlayedData and GetScoresForHoles with parallel arrays of
 * values, parameter names and SQL types; the arrays must line up index by index.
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
    // Every test starts from a fresh copy of the template database
    [Collection("Database")]
    public class DatabaseTests
    {
        private readonly Database db;

        /// <summary>
        /// Deleting the file first makes InitDatabase take the first-start path and copy the
        /// template again.
        /// </summary>
        public DatabaseTests()
        {
            File.Delete(DatabaseInitialisation.GetDatabaseFilename());
            DatabaseInitialisation.InitDatabase();
            db = new Database();
        }

        /// <summary>
        /// Callers pass -1 for a filter they don't apply; for example, -1 for every ID with the
        /// full date range returns every round.
        /// </summary>
        private DataTable RoundsPlayed(int playerID, int courseID, int teeID, DateTime start, DateTime end)
        {
            return db.ExecuteStoredProc("GetRoundsPlayedData", new object[] { playerID, courseID, teeID, start, end },
                new string[] { "@PlayerID", "@CourseID", "@TeeID", "@Start", "@End" },
                new SqlDbType[] { SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.DateTime, SqlDbType.DateTime }).Tables[0];
        }

        /// <summary>
        /// Tee, par and tee-off club are always -1, so only player, course, hole and dates filter
        /// the rows.
        /// </summary>
        private DataTable ScoresForHoles(int playerID, int courseID, int hole, DateTime start, DateTime end)
        {
            return db.ExecuteStoredProc("GetScoresForHoles", new object[] { playerID, courseID, -1, hole, -1, -1, start, end },
                new string[] { "@PlayerID", "@CourseID", "@TeeID", "@Hole", "@Par", "@TeeOffClub", "@Start", "@End" },
                new SqlDbType[] { SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.Int,
                    SqlDbType.DateTime, SqlDbType.DateTime }).Tables[0];
        }

        [Fact]
        public void FirstStartCopiesTheTemplateWithItsDefaults()
        {
            // The template database is at version 3.
            Assert.Equal(3, db.GetApplication().DatabaseVersion);
            COptions options = new COptions();
            db.GetOptions(options);
            // The default bag includes the putter, club 20.
            Assert.Contains(20, options.Defaults_ClubsInBag.ToArray());
            Assert.Equal(Constants.HandicapType.English, options.HandicapSystem);
            Assert.Empty(db.GetExistingPlayers());

            options.Defaults_ClubsInBag = new ArrayList(new int[] { 3, 20 });
            options.HandicapSystem = Constants.HandicapType.US;
            options.EagleColour = Color.Purple;
            db.UpdateOptions(options);
            COptions stored = new COptions();
            db.GetOptions(stored);
            Assert.Equal(new ArrayList(new int[] { 3, 20 }), stored.Defaults_ClubsInBag);
            Assert.Equal(Constants.HandicapType.US, stored.HandicapSystem);
            // Colours are compared by ToArgb, because Color equality also compares the
            // known-colour name, which a colour rebuilt from stored data may not have.
            Assert.Equal(Color.Purple.ToArgb(), stored.EagleColour.ToArgb());
        }

        [Fact]
        public void StartUpgradesAVersionOneDatabaseWithTheScript()
        {
            // Dropping the procedure and setting version 1 makes the database look old.
            // InitDatabase must then run the upgrade script, which recreates the procedure that
            // RoundsPlayed calls.
            db.UpgradeDB("DROP PROCEDURE GETROUNDSPLAYEDDATA");
            CApplication app = new CApplication();
            app.DatabaseVersion = 1;
            db.UpdateApplication(app);

            DatabaseInitialisation.InitDatabase();

            Assert.Equal(3, db.GetApplication().DatabaseVersion);
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            TestData.AddRound(db, player, TestData.AddCourse(db, "Links"), 0, new DateTime(2024, 5, 1, 9, 0, 0), new int[9], false, false);
            // This call throws if the upgrade did not recreate GetRoundsPlayedData.
            Assert.Equal(1, RoundsPlayed(-1, -1, -1, DateTime.MinValue, DateTime.MaxValue).Rows.Count);
        }

        [Fact]
        public void CourseAndRoundComeBackAsStored()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            CCourse course = TestData.AddCourse(db, "Links");
            DateTime start = new DateTime(2024, 5, 1, 9, 30, 0);
            // Tee 1 is Red. The array gives strokes over par per hole: 1 - 1 + 2 + 3 = 5, so the
            // par-36 round totals 41, as checked below.
            CRound round = TestData.AddRound(db, player, course, 1, start, new int[] { 1, 0, -1, 2, 0, 0, 0, 0, 3 }, true, true);
            round.NetScore = 40;
            round.OldHandicap = 12.5;
            round.NewHandicap = 12.6;
            round.TeeOffClub = true;
            ((CHoleScore)round.holes[0]).TeeOffClub = 20;
            db.UpdateRound(round);

            Assert.NotEqual(-1, player.PlayerID);
            Assert.Equal("Ann Lee", ((CStringIDPair)db.GetExistingPlayers()[0]).mString);
            Assert.Equal("Links", ((CStringIDPair)db.GetExistingCourses()[0]).mString);
            Assert.Contains("Links", ((CStringIDPair)db.GetExistingRounds()[0]).mString);

            CRound stored = db.GetRound(round.RoundID);
            CCourse c = stored.Course;
            // The course should have 9 holes and 2 tees.
            Assert.Equal(new object[] { "Links", 9, 9, 2 }, new object[] { c.Name, c.NumHoles, c.holes.Count, c.tees.Count });
            CTee white = (CTee)c.tees[0], red = (CTee)c.tees[1];
            Assert.Equal(new object[] { "White", 35, 34.5, 120, 36, 2736 },
                new object[] { white.Name, white.StandardScratchScore, white.CourseRating, white.SlopeRating, white.Par, white.Length });
            // Red was saved without ratings or length, so they come back as null rather than 0.
            Assert.Equal(new object[] { "Red", null, null, null, 36, null },
                new object[] { red.Name, red.StandardScratchScore, red.CourseRating, red.SlopeRating, red.Par, red.Length });
            Assert.Equal(Color.Red.ToArgb(), red.TeeColour.ToArgb());
            CHoleTee holeTee = (CHoleTee)((CHole)c.holes[8]).HoleTees[0];
            Assert.Equal(new object[] { 9, 4, 308, 1 }, new object[] { ((CHole)c.holes[8]).Number, holeTee.Par, holeTee.Length, holeTee.StrokeIndex });
            // The hole-tee's Tee is the same object as in course.tees, so loading links references
            // instead of making copies.
            Assert.Same(red, ((CHoleTee)((CHole)c.holes[8]).HoleTees[1]).Tee);

            Assert.Same(red, stored.Tee);
            Assert.Equal(new object[] { "Ann", 12.5, start, start.AddHours(2), 41, 40, 12.5, 12.6, "windy" },
                new object[] { stored.Player.Forename, stored.Player.Handicap, stored.StartTime, stored.EndTime,
                    stored.TotalScore, stored.NetScore, stored.OldHandicap, stored.NewHandicap, stored.Notes });
            Assert.Equal(new bool[] { true, true, true, false, false, true, true },
                new bool[] { stored.Putts, stored.FairwayDrive, stored.SandShots, stored.RoughShots, stored.Drops, stored.TeeOffClub, stored.CountToHandicap });
            Assert.Equal(new ArrayList(new int[] { 0, 20 }), stored.BagClubs);
            Assert.Equal(9, stored.holes.Count);
            CHoleScore first = (CHoleScore)stored.holes[0], second = (CHoleScore)stored.holes[1];
            Assert.Same(c.holes[0], first.Hole);
            // Hole 1 is 5 strokes, +1 on a par 4; Drops reads back as null.
            Assert.Equal(new object[] { 5, 2, true, 0, null, 20 }, new object[] { first.Score, first.Putts, first.FairwayDrive, first.BunkerShots, first.Drops, first.TeeOffClub });
            Assert.Equal(new object[] { 3, false, 1 }, new object[] { second.Score, second.FairwayDrive, second.BunkerShots });

            // An unknown round ID returns null rather than throwing.
            Assert.Null(db.GetRound(round.RoundID + 100));
        }

        [Fact]
        public void UpdatesChangeStoredRowsAndDeletesTakeWhatHangsOffThem()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            CCourse course = TestData.AddCourse(db, "Links");
            CRound onWhite = TestData.AddRound(db, player, course, 0, new DateTime(2024, 5, 1), new int[9], false, false);
            // Two rounds on the same course, one from each tee.
            CRound onRed = TestData.AddRound(db, player, course, 1, new DateTime(2024, 5, 2), new int[9], false, false);

            player.Surname = "Lee-Smith";
            db.UpdatePlayer(player);
            ((CHoleTee)((CHole)course.holes[0]).HoleTees[0]).Par = 5;
            // Hole 1's White par went from 4 to 5, so the White tee's stored par becomes 37.
            db.UpdateCourse(course);
            ((CHoleScore)onWhite.holes[0]).Score = 7;
            db.DeleteHoleScore(((CHoleScore)onWhite.holes[8]).HoleScoreID);
            // The score is deleted in the database and also dropped from the list, so UpdateRound
            // saves the round with 8 holes.
            onWhite.holes.RemoveAt(8);
            db.UpdateRound(onWhite);

            Assert.Equal("Ann Lee-Smith", ((CStringIDPair)db.GetExistingPlayers()[0]).mString);
            Assert.Single(db.GetExistingCourses());
            Assert.Equal(37, ((CTee)db.GetCourse(course.CourseID).tees[0]).Par);
            CRound stored = db.GetRound(onWhite.RoundID);
            Assert.Equal(8, stored.holes.Count);
            Assert.Equal(7, ((CHoleScore)stored.holes[0]).Score);

            // Deleting the Red tee also removes the round played from it and each hole's Red
            // hole-tee.
            db.DeleteTee(((CTee)course.tees[1]).TeeID);
            Assert.Null(db.GetRound(onRed.RoundID));
            Assert.Single(db.GetCourse(course.CourseID).tees);
            Assert.Single(((CHole)db.GetCourse(course.CourseID).holes[0]).HoleTees);

            db.DeleteHole(((CHole)course.holes[8]).HoleID);
            Assert.Equal(8, db.GetCourse(course.CourseID).holes.Count);
            // Only the White round is left on Links, so after this no rounds remain.
            db.DeleteRoundsPlayedOnCourse(course.CourseID);
            Assert.Empty(db.GetExistingRounds());

            TestData.AddRound(db, player, TestData.AddCourse(db, "Parkland"), 0, new DateTime(2024, 5, 3), new int[9], false, false);
            // A round is deleted through the ID that GetExistingRounds reports in mID.
            db.DeleteRound(((CStringIDPair)db.GetExistingRounds()[0]).mID);
            Assert.Empty(db.GetExistingRounds());
            db.DeleteCourse(course.CourseID);
            Assert.Null(db.GetCourse(course.CourseID));
            // Parkland is still stored, so one course remains.
            Assert.Single(db.GetExistingCourses());
        }

        [Fact]
        public void ProceduresGiveTheColumnsAndRowsTheirReadersExpect()
        {
            CPlayer ann = TestData.AddPlayer(db, "Ann", "Lee"), bob = TestData.AddPlayer(db, "Bob", "Ray");
            CCourse links = TestData.AddCourse(db, "Links"), park = TestData.AddCourse(db, "Park");
            DateTime may = new DateTime(2024, 5, 1);
            // Ann: +3 with stats on the links, then level par on the park (counting to handicap)
            CRound first = TestData.AddRound(db, ann, links, 0, may, new int[] { 1, 0, 0, 2, 0, 0, 0, 0, 0 }, true, false);
            CRound second = TestData.AddRound(db, ann, park, 1, may.AddDays(7), new int[9], false, true);
            TestData.AddRound(db, bob, links, 0, may.AddDays(1), new int[9], false, true);
            // This round is a year earlier, outside the May window used by CPlayerStats below.
            TestData.AddRound(db, ann, links, 0, may.AddYears(-1), new int[9], false, true);

            CPlayerStats stats = new CPlayerStats(ann.PlayerID, db, may, may.AddMonths(1));
            Assert.Equal(2, stats.RoundsPlayed);
            // (39 + 36) / 2 = 37.5, and the best round is 36.
            Assert.Equal(37.5, stats.AverageRound);
            Assert.Equal(36, stats.BestRound);
            Assert.Equal(2.0, stats.PuttsPerHole);
            Assert.Equal(100.0 * 5 / 7, stats.DrivingAccuracy.Value, 6);   // 5 of the 7 holes that are not par 3s
            Assert.Equal(100.0, stats.HazardSave);       // bunker on hole 2, saved at par

            DataTable rounds = stats.GraphData.Tables[0];
            // GraphData columns: 0 course ID, 2 total, 3 par, 4 date, 5 forename, 6 surname, 8
            // round ID.
            Assert.Equal(new object[] { links.CourseID, 39, 36, may, "Ann", "Lee", first.RoundID },
                new object[] { rounds.Rows[0][0], rounds.Rows[0][2], rounds.Rows[0][3], rounds.Rows[0][4], rounds.Rows[0][5], rounds.Rows[0][6], rounds.Rows[0][8] });
            Assert.Equal(second.RoundID, rounds.Rows[1][8]);
            // Ann's first round and Bob's are both on Links in May.
            Assert.Equal(2, RoundsPlayed(-1, links.CourseID, -1, may, may.AddMonths(1)).Rows.Count);
            // Only Ann's second round was played from the Park Red tee.
            Assert.Single(RoundsPlayed(-1, -1, ((CTee)park.tees[1]).TeeID, DateTime.MinValue, DateTime.MaxValue).Rows);

            DataTable holes = ScoresForHoles(ann.PlayerID, links.CourseID, -1, may, may.AddMonths(1));
            Assert.Equal(9, holes.Rows.Count);
            // Column 5 comes back as a short, so the expected value is (short)1; column 13 is the
            // hole number.
            Assert.Equal(new object[] { 5, 4, 2, (short)1, DBNull.Value, 0, 1 },
                new object[] { holes.Rows[0][2], holes.Rows[0][3], holes.Rows[0][4], holes.Rows[0][5], holes.Rows[0][6], holes.Rows[0][8], holes.Rows[0][13] });
            Assert.Equal(9, holes.Rows[8][13]);
            DataTable holeTwo = ScoresForHoles(-1, -1, 2, DateTime.MinValue, DateTime.MaxValue);
            // Every one of the four stored rounds has a hole 2.
            Assert.Equal(4, holeTwo.Rows.Count);
            Assert.Equal(DBNull.Value, holeTwo.Rows[0][4]);   // a round that kept no putts

            DataSet handicap = db.ExecuteStoredProc("GetHandicapData", new object[] { ann.PlayerID, DateTime.MinValue, DateTime.MaxValue },
                new string[] { "@PlayerID", "@Start", "@End" }, new SqlDbType[] { SqlDbType.Int, SqlDbType.DateTime, SqlDbType.DateTime });
            DataTable rows = handicap.Tables[0];
            // Only Ann's two rounds that count to handicap come back, oldest first, starting with
            // the year-old White round.
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(new object[] { 36, 36, 35, 34.5, 120 }, new object[] { rows.Rows[0][0], rows.Rows[0][2], rows.Rows[0][3], rows.Rows[0][4], rows.Rows[0][5] });
            // The second row is the Red-tee round, so its missing ratings come back as DBNull.
            Assert.Equal(new object[] { second.RoundID, DBNull.Value, DBNull.Value }, new object[] { rows.Rows[1][1], rows.Rows[1][3], rows.Rows[1][4] });
        }
    }
}
