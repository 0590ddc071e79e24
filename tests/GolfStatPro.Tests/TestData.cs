/*
 * Stores the players, courses and rounds the database tests start from. Each helper fills an
 * object, saves it with UpdatePlayer, UpdateCourse or UpdateRound, and returns that same object
 * for the test to read IDs from or update again. Hole pars come from one nine-hole pattern,
 * repeated for an 18-hole course. Round scores are par plus the given differences, and the
 * optional hole stats follow fixed rules the record tests count on.
 */
using System;
using System.Collections;
using System.Drawing;
using GolfStatPro;

namespace GolfStatPro.Tests
{
    // Players, courses and rounds stored through Database for the tests that need them
    internal static class TestData
    {
        /// <summary>
        /// These sum to 36, and indexing with h % 9 repeats them, so 18 holes give par 72.
        /// </summary>
        internal static readonly int[] Pars = { 4, 3, 5, 4, 4, 3, 5, 4, 4 };

        internal static CPlayer AddPlayer(Database db, string forename, string surname)
        {
            CPlayer player = new CPlayer();
            player.Forename = forename;
            player.Surname = surname;
            // Every stored player starts from 12.5, the handicap the round screen test works from.
            player.Handicap = 12.5;
            db.UpdatePlayer(player);
            return player;
        }

        // A 9- (or 18-) hole course with a white tee (SSS 35 (70), ratings) and a red tee with nothing entered
        internal static CCourse AddCourse(Database db, string name, int numHoles = 9)
        {
            CCourse course = new CCourse();
            course.Name = name;
            course.NumHoles = numHoles;
            CTee white = new CTee();
            white.Name = "White";
            white.TeeColour = Color.White;
            // Integer arithmetic gives 35 for 9 holes and 35 × 18 / 9 = 70 for 18. The course
            // rating is a double, 34.5 or 69.0.
            white.StandardScratchScore = 35 * numHoles / 9;
            white.CourseRating = 34.5 * numHoles / 9;
            white.SlopeRating = 120;
            CTee red = new CTee();
            red.Name = "Red";
            red.TeeColour = Color.Red;
            course.tees.Add(white);
            course.tees.Add(red);
            for (int h = 0; h < numHoles; h++)
            {
                CHole hole = new CHole();
                hole.Number = h + 1;
                foreach (CTee tee in course.tees)
                {
                    CHoleTee holeTee = new CHoleTee();
                    holeTee.Tee = tee;
                    holeTee.Par = Pars[h % 9];
                    holeTee.Length = (tee == white) ? 300 + h : (int?)null;
                    // White stroke indexes run from numHoles down, so on 9 holes hole 1 is 9 and
                    // hole 9 is 1. The red tee has no lengths or indexes.
                    holeTee.StrokeIndex = (tee == white) ? numHoles - h : (int?)null;
                    hole.HoleTees.Add(holeTee);
                }
                course.holes.Add(hole);
            }
            db.UpdateCourse(course);
            return course;
        }

        // Scores are par plus the given differences; putts (2 a hole), fairways (hit on odd holes)
        // and bunker shots (1 on hole 2) are kept when stats is true
        internal static CRound AddRound(Database db, CPlayer player, CCourse course, int tee, DateTime start, int[] overPar,
            bool stats, bool countToHandicap)
        {
            CRound round = new CRound();
            round.Player = player;
            round.Course = course;
            // tee indexes course.tees, so 0 is White and 1 is Red.
            round.Tee = (CTee)course.tees[tee];
            round.StartTime = start;
            round.EndTime = start.AddHours(2);
            // overPar must be no longer than course.holes, since each index also picks a hole.
            round.HolesPlayed = overPar.Length;
            round.Putts = round.FairwayDrive = round.SandShots = stats;
            round.CountToHandicap = countToHandicap;
            round.BagClubs = new ArrayList(new int[] { 0, 20 });
            round.Notes = "windy";
            for (int h = 0; h < overPar.Length; h++)
            {
                CHoleScore score = new CHoleScore();
                score.Hole = (CHole)course.holes[h];
                // The total is summed here from the hole scores and stored with the round.
                score.Score = Pars[h % 9] + overPar[h];
                round.TotalScore += score.Score;
                if (stats)
                {
                    score.Putts = 2;
                    // Only even indexes, which are odd hole numbers, are hits. With these pars
                    // that means no par 3 ever has one.
                    score.FairwayDrive = (h % 2 == 0);
                    // Hole 2 is a par 3 with a bunker shot, so a zero difference there counts as a
                    // save at par.
                    score.BunkerShots = (h == 1) ? 1 : 0;
                }
                round.holes.Add(score);
            }
            db.UpdateRound(round);
            return round;
        }
    }
}
