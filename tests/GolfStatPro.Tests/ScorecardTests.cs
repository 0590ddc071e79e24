/*
 * Exercises CScorecard in both of its modes without a database. A design card is filled from a
 * course and written back to a CCourse. An entry card is filled from one tee and a round, then
 * written to a CRound with total and net scores. MakeCourse builds an 18-hole course in memory,
 * and DesignCard and EntryCard call the card in the order the course and round screens do:
 * SetupListView, NumHoles, AddTee, then the hole data, with stroke-info rows before round data on
 * entry cards. The net score tests trace how handicap strokes go to holes by stroke index.
 */
using System.Collections;
using System.Drawing;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    public class ScorecardTests
    {
        /// <summary>
        /// The front and back nines each sum to 36, giving a white par of 72. Yellow's par 4 on
        /// hole 3 makes 73.
        /// </summary>
        static readonly int[] WhitePars = { 4, 4, 3, 5, 4, 4, 3, 4, 5, 4, 3, 4, 5, 4, 4, 3, 4, 5 };

        // White: pars above, lengths, stroke index = hole number. Yellow: par 4 on hole 3 else
        // the same, no lengths, stroke indexes in reverse.
        static CCourse MakeCourse()
        {
            CCourse course = new CCourse();
            course.NumHoles = 18;
            // Tee IDs 7 and 8 and hole IDs 100 to 117 are there so the rewrite test can check
            // stored IDs survive.
            CTee white = new CTee { TeeID = 7, Name = "White", TeeColour = Color.Blue, StandardScratchScore = 71, CourseRating = 70.5, SlopeRating = 125 };
            CTee yellow = new CTee { TeeID = 8, Name = "Yellow", TeeColour = Color.Gold };
            course.tees.Add(white);
            course.tees.Add(yellow);
            for (int h = 0; h < 18; h++)
            {
                CHole hole = new CHole { HoleID = 100 + h, Number = h + 1 };
                hole.HoleTees.Add(new CHoleTee { Tee = white, Par = WhitePars[h], Length = 300 + h, StrokeIndex = h + 1 });
                // 18 − h gives hole 1 stroke index 18 and hole 18 stroke index 1 on yellow.
                hole.HoleTees.Add(new CHoleTee { Tee = yellow, Par = (h == 2) ? 4 : WhitePars[h], StrokeIndex = 18 - h });
                course.holes.Add(hole);
            }
            return course;
        }

        // as CourseDetails.LoadCourseDetails fills its card
        static CScorecard DesignCard(CCourse course)
        {
            CScorecard card = new CScorecard(CScorecard.ScorecardType.CARD_DESIGN, new COptions());
            card.SetupListView();
            card.NumHoles = course.NumHoles;
            foreach (CTee tee in course.tees)
            {
                // Tees go onto the card in course order, so written.tees keeps White at index 0
                // and Yellow at 1.
                card.AddTee(tee.Name, tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
            }
            card.ReadHoleDataFromCCourse(course);
            return card;
        }

        // as RoundDetails.LoadRoundDetails fills its card for a stored round
        static CScorecard EntryCard(CCourse course, string teeName, CRound round, double? handicap)
        {
            CScorecard card = new CScorecard(CScorecard.ScorecardType.SCORE_ENTRY, new COptions());
            card.SetupListView();
            card.NumHoles = course.NumHoles;
            CTee tee = course.GetTee(teeName);
            card.AddTee(tee.Name, tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
            // The tee-off club 2 used on hole 1 of the round test is among these clubs.
            card.ClubsInBag = new ArrayList { 0, 2, 12 };
            card.ReadHoleDataFromCCourse(course, teeName);
            card.AddStrokeInfoRows();
            card.ReadRoundHoleDataFromCRound(round);
            card.PlayerHandicap = handicap;
            // Handicap, putts, fairway drive and tee-off club are tracked and sand shots are not.
            // That is why hole 1's stored bunker shot comes back as null.
            card.UseHandicap = true;
            card.Putts = true;
            card.FairwayDrive = true;
            card.TeeOffClub = true;
            card.SandShots = false;
            return card;
        }

        static CRound RoundOfFives()
        {
            // Eighteen fives give a total of 90, the base for every net score below.
            CRound round = new CRound();
            for (int h = 0; h < 18; h++)
            {
                round.holes.Add(new CHoleScore { Score = 5 });
            }
            return round;
        }

        [Fact]
        public void CourseCardWritesBackTheCourseItWasReadFrom()
        {
            CCourse source = MakeCourse();
            CCourse written = new CCourse();

            // Writing into an empty course creates its tees and holes from the card.
            Assert.True(DesignCard(source).WriteHoleDataToCCourse(written));

            Assert.Equal(2, written.tees.Count);
            CTee white = (CTee)written.tees[0], yellow = (CTee)written.tees[1];
            // White lengths are 300 to 317, and 18 × 300 + (0 + … + 17) = 5400 + 153 = 5553. A tee
            // new to the written course has TeeID −1.
            Assert.Equal(new object[] { "White", Color.Blue, 71, 70.5, 125, 72, 5553, -1 },
                new object[] { white.Name, white.TeeColour, white.StandardScratchScore, white.CourseRating, white.SlopeRating, white.Par, white.Length, white.TeeID });
            Assert.Equal(new object[] { "Yellow", Color.Gold, null, null, null, 73, null },
                new object[] { yellow.Name, yellow.TeeColour, yellow.StandardScratchScore, yellow.CourseRating, yellow.SlopeRating, yellow.Par, yellow.Length });
            Assert.Equal(18, written.holes.Count);
            for (int h = 0; h < 18; h++)
            {
                CHole hole = (CHole)written.holes[h], sourceHole = (CHole)source.holes[h];
                Assert.Equal(h + 1, hole.Number);
                for (int t = 0; t < 2; t++)
                {
                    CHoleTee ht = (CHoleTee)hole.HoleTees[t], sourceHt = (CHoleTee)sourceHole.HoleTees[t];
                    // Hole tees must point at the written course's own tee objects, not at those
                    // of the source course.
                    Assert.Same(written.tees[t], ht.Tee);
                    Assert.Equal(new int?[] { sourceHt.Par, sourceHt.Length, sourceHt.StrokeIndex }, new int?[] { ht.Par, ht.Length, ht.StrokeIndex });
                }
            }
        }

        [Fact]
        public void LoadingACourseOnTheCourseScreenListsOnlyItsTees()
        {
            using (CourseDetails screen = new CourseDetails(null, null, new COptions()))
            {
                // Loading an empty screen and then a course must leave exactly that course's two
                // tees in the list.
                screen.LoadCourseDetails(null);
                screen.LoadCourseDetails(MakeCourse());
                System.Windows.Forms.ListView tees = (System.Windows.Forms.ListView)screen.Controls.Find("TeesListView", true)[0];
                Assert.Equal(new[] { "White", "Yellow" }, new[] { tees.Items[0].Text, tees.Items[1].Text });
                Assert.Equal(2, tees.Items.Count);
            }
        }

        [Fact]
        public void RewritingACourseKeepsItsIdsAndDropsTheHoleDataOfARemovedTee()
        {
            CCourse course = MakeCourse();
            CScorecard card = DesignCard(course);
            card.RemoveTee("Yellow");
            // Card and course are kept in step, so the card's remaining tee lines up with
            // course.tees[0].
            course.tees.RemoveAt(1); // as CourseDetails.DeleteUnusedHolesAndTees does

            Assert.True(card.WriteHoleDataToCCourse(course));

            // Writing back into the same course keeps the existing tee ID 7 and hole ID 117, which
            // is 100 + 17.
            Assert.Equal(7, ((CTee)course.tees[0]).TeeID);
            Assert.Equal(18, course.holes.Count);
            Assert.Equal(117, ((CHole)course.holes[17]).HoleID);
            Assert.All(course.holes.ToArray(), hole => Assert.Single(((CHole)hole).HoleTees));
        }

        [Fact]
        public void RoundCardWritesScoresTrackedStatsTotalAndNetScores()
        {
            CCourse course = MakeCourse();
            CRound stored = RoundOfFives();
            CHoleScore first = (CHoleScore)stored.holes[0];
            first.Putts = 2; first.FairwayDrive = true; first.TeeOffClub = 2; first.BunkerShots = 1;
            ((CHoleScore)stored.holes[2]).FairwayDrive = true; // a par 3 from the white tee
            ((CHoleScore)stored.holes[3]).Score = 4;
            CRound round = new CRound();

            Assert.True(EntryCard(course, "White", stored, 12.4).WriteRoundHoleDataToCRound(round, course));

            // Hole 4 scoring 4 gives 90 − 1 = 89. The 12.4 handicap takes 12 strokes off for a net
            // of 77, one on each hole with stroke index 1 to 12.
            Assert.Equal(89, round.TotalScore);
            Assert.Equal(77, round.NetScore);
            Assert.Equal(18, round.holes.Count);
            CHoleScore hole1 = (CHoleScore)round.holes[0], hole3 = (CHoleScore)round.holes[2], hole13 = (CHoleScore)round.holes[12];
            Assert.Same(course.holes[0], hole1.Hole);
            Assert.Equal(new object[] { 5, 4, 2, true, 2, null }, new object[] { hole1.Score, hole1.NetScore, hole1.Putts, hole1.FairwayDrive, hole1.TeeOffClub, hole1.BunkerShots });
            // tracked stats left empty are 0 and false, a par 3 never has a fairway drive
            Assert.Equal(new object[] { 0, false, null }, new object[] { hole3.Putts, hole3.FairwayDrive, hole3.TeeOffClub });
            // Hole 13 has stroke index 13 from white, so with 12 strokes it gets none and stays at
            // 5.
            Assert.Equal(5, hole13.NetScore);
        }

        // Every hole scores 5; strokes are given by stroke index (hole number on the white tee).
        [Theory]
        [InlineData(20.0, 3, 3, 4, 4, 70)]   // one a hole, and a second on stroke indexes 1 and 2
        [InlineData(12.5, 4, 4, 4, 5, 77)]   // rounds to 13: stroke index 13 still gets one
        [InlineData(-1.6, 5, 5, 5, 6, 92)]   // plus 2: stroke indexes 17 and 18 give one back
        public void NetScoresGiveTheHandicapStrokesByStrokeIndex(double handicap, int net1, int net2, int net13, int net18, int roundNet)
        {
            CCourse course = MakeCourse();
            CRound round = new CRound();
            // Every total is 90 adjusted by the rounded handicap: 90 − 20 = 70, 90 − 13 = 77, and
            // 90 + 2 = 92 for a plus handicap of −1.6.
            CScorecard card = EntryCard(course, "White", RoundOfFives(), handicap);

            Assert.True(card.WriteRoundHoleDataToCRound(round, course));

            int?[] nets = { ((CHoleScore)round.holes[0]).NetScore, ((CHoleScore)round.holes[1]).NetScore,
                ((CHoleScore)round.holes[12]).NetScore, ((CHoleScore)round.holes[17]).NetScore, round.NetScore };
            Assert.Equal(new int?[] { net1, net2, net13, net18, roundNet }, nets);
        }

        [Fact]
        public void WithoutCountingToHandicapAStoredNetScoreIsCleared()
        {
            CCourse course = MakeCourse();
            CRound round = RoundOfFives();
            round.NetScore = 70;
            ((CHoleScore)round.holes[0]).NetScore = 4;
            // EntryCard switches the handicap on, so turning it off afterwards is the case under
            // test. The card writes into the same round it read, which already holds net scores.
            CScorecard card = EntryCard(course, "White", round, 20.0);
            card.UseHandicap = false;

            Assert.True(card.WriteRoundHoleDataToCRound(round, course));

            Assert.Null(round.NetScore);
            Assert.Null(((CHoleScore)round.holes[0]).NetScore);
        }

        [Fact]
        public void ChangingTheTeeKeepsTheScoresAndTakesTheNewTeesParsAndStrokeIndexes()
        {
            CCourse course = MakeCourse();
            CRound stored = RoundOfFives();
            ((CHoleScore)stored.holes[2]).FairwayDrive = true; // par 4 from the yellow tee
            // With a 1.0 handicap a single stroke goes to stroke index 1, which is hole 18 on
            // yellow and hole 1 on white.
            CScorecard card = EntryCard(course, "Yellow", stored, 1.0);
            CRound round = new CRound();

            // Both calls are made, in this order, before writing, so that the white pars and
            // stroke indexes are in place when the fairway boxes are reset for the new tee.
            card.UpdateSelectedTee(course, "White");
            card.UpdateFairwayDriveCheckBoxesForTee(course, "White");
            Assert.True(card.WriteRoundHoleDataToCRound(round, course));

            Assert.Equal(90, round.TotalScore);
            // Hole 3 is par 3 from white, so the fairway drive stored for yellow's par 4 is
            // written as false.
            Assert.Equal<bool?>(false, ((CHoleScore)round.holes[2]).FairwayDrive);
            Assert.Equal(4, ((CHoleScore)round.holes[0]).NetScore);  // stroke index 1 from white
            Assert.Equal(5, ((CHoleScore)round.holes[17]).NetScore);
        }
    }
}
