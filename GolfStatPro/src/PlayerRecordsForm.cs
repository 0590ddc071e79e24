/*
 * Turns a set of rounds into a two-group table of records: single-round bests and worsts, and
 * per-player career bests and worsts. SetRoundData drives it. BuildRoundsList loads a CRound for
 * each DataSet row, and CompileRoundData scans those rounds while feeding each one into a
 * per-player CareerPlayerRecords total. CompileCareerData then scans those totals, one list row is
 * added for each record found, and the rows are striped. The scans share state through fields that
 * pair a best or worst value with a nullable index into roundsList or careerPlayerStats; a null
 * index means no round or player qualified, and that row is left out.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace GolfStatPro
{
    public partial class PlayerRecordsForm : Form
    {
        /// <summary>
        /// Rounds in DataSet row order, minus rows whose round could not be loaded; every
        /// round-record index refers to a position here.
        /// </summary>
        private ArrayList roundsList;
        /// <summary>
        /// One CareerPlayerRecords per distinct PlayerID, in the order each player is first met in
        /// roundsList; the career-record indices refer to positions here.
        /// </summary>
        private ArrayList careerPlayerStats;
        /// <summary>
        /// Score fields hold strokes relative to the tee's par, so 78 on a par-72 tee is stored as
        /// 6 and a 70 as -2.
        /// </summary>
        private int worstScore;
        private int worstNetScore;
        private int bestScore;
        private int bestNetScore;
        private int mostBirdies;
        private int mostEagles;
        /// <summary>
        /// Putt fields are putts per hole, and drive fields are percentages from 0 to 100.
        /// </summary>
        private double bestRoundPutts;
        private double worstRoundPutts;
        private double bestRoundDrivePercentage;
        private double worstRoundDrivePercentage;
        /// <summary>
        /// Each index stays null until a round or player beats the matching sentinel; SetRoundData
        /// adds a row only for the non-null ones.
        /// </summary>
        private int? worstScoreIndex;
        private int? bestScoreIndex;
        private int? mostBirdiesIndex;
        private int? mostEaglesIndex;
        private int? worstNetScoreIndex;
        private int? bestNetScoreIndex;
        private int? bestRoundPuttsIndex;
        private int? worstRoundPuttsIndex;
        private int? bestRoundDrivePercentageIndex;
        private int? worstRoundDrivePercentageIndex;
        /// <summary>
        /// From here on, the indices point into careerPlayerStats rather than roundsList.
        /// </summary>
        private int? bestPuttsIndex;
        private int? worstPuttsIndex;
        private int? bestDrivePercentageIndex;
        private int? worstDrivePercentageIndex;
        private int? bestGreensInRegIndex;
        private int? worstGreensInRegIndex;
        private int? bestScramblingIndex;
        private int? worstScramblingIndex;
        private int? bestBouncebackIndex;
        private int? worstBouncebackIndex;
        private int? bestHazardSaveIndex;
        private int? worstHazardSaveIndex;
        /// <summary>
        /// Kept so BuildRoundsList can load each round by its ID.
        /// </summary>
        private Database myDatabase;

        /// <summary>
        /// Sets every record index to null and the value fields to their sentinels; SetRoundData
        /// does not reset them.
        /// </summary>
        public PlayerRecordsForm()
        {
            InitializeComponent();
            worstScoreIndex = null;
            bestScoreIndex = null;
            mostBirdiesIndex = null;
            mostEaglesIndex = null;
            worstNetScoreIndex = null;
            bestNetScoreIndex = null;
            bestRoundPuttsIndex = null;
            worstRoundPuttsIndex = null;
            bestRoundDrivePercentageIndex = null;
            worstRoundDrivePercentageIndex = null;
            bestPuttsIndex = null;
            worstPuttsIndex = null;
            bestDrivePercentageIndex = null;
            worstDrivePercentageIndex = null;
            bestGreensInRegIndex = null;
            worstGreensInRegIndex = null;
            bestScramblingIndex = null;
            worstScramblingIndex = null;
            bestBouncebackIndex = null;
            worstBouncebackIndex = null;
            bestHazardSaveIndex = null;
            worstHazardSaveIndex = null;
            // The sentinels are chosen so the first qualifying round beats them: any realistic
            // relative score is above -9999 and below 999999. Even a round with no birdies or
            // eagles beats -1, so those records show 0 rather than being left out.
            worstScore = -9999;
            worstNetScore = -9999;
            bestScore = 999999;
            bestNetScore = 999999;
            mostBirdies = -1;
            mostEagles = -1;
            bestRoundPutts = 999999;
            worstRoundPutts = -1;
            // The drive sentinels sit just outside 0 to 100, so a 0% round can still be the best,
            // and a 100% round can still be the worst, when it is the only tracked round.
            bestRoundDrivePercentage = -1;
            worstRoundDrivePercentage = 101;
        }

        /// <summary>
        /// Order matters: BuildRoundsList must fill roundsList before CompileRoundData, which also
        /// builds careerPlayerStats for CompileCareerData to read. Records are then added in a
        /// fixed order, round group first, and ColourListRows runs last so it stripes every added
        /// row.
        /// </summary>
        public void SetRoundData(Database database, DataSet data)
        {
            myDatabase = database;
            BuildRoundsList(data);
            CompileRoundData();
            CompileCareerData();

            // Round rows show the record value, the holder's name, the round's start date in short
            // form and the course name.
            if (worstScoreIndex != null)
            {
                CRound round = (CRound)roundsList[(int)worstScoreIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Worst Round", worstScore.ToString(), name, date, course);
            }

            if (bestScoreIndex != null)
            {
                CRound round = (CRound)roundsList[(int)bestScoreIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Best Round", bestScore.ToString(), name, date, course);
            }

            if (worstNetScoreIndex != null)
            {
                CRound round = (CRound)roundsList[(int)worstNetScoreIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Worst Net Round", worstNetScore.ToString(), name, date, course);
            }

            if (bestNetScoreIndex != null)
            {
                CRound round = (CRound)roundsList[(int)bestNetScoreIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Best Net Round", bestNetScore.ToString(), name, date, course);
            }

            if (mostBirdiesIndex != null)
            {
                CRound round = (CRound)roundsList[(int)mostBirdiesIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Most Birdies in a Round", mostBirdies.ToString(), name, date, course);
            }

            if (mostEaglesIndex != null)
            {
                CRound round = (CRound)roundsList[(int)mostEaglesIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Most Eagles in a Round", mostEagles.ToString(), name, date, course);
            }

            if (bestRoundPuttsIndex != null)
            {
                CRound round = (CRound)roundsList[(int)bestRoundPuttsIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                // Per-hole averages and percentages are shown to two decimals with "n2", which
                // also applies the current culture's group and decimal separators.
                AddDataToListView("lvgRounds", "Best Putts Per Hole in a Round", bestRoundPutts.ToString("n2"), name, date, course);
            }

            if (worstRoundPuttsIndex != null)
            {
                CRound round = (CRound)roundsList[(int)worstRoundPuttsIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Worst Putts Per Hole in a Round", worstRoundPutts.ToString("n2"), name, date, course);
            }

            if (bestRoundDrivePercentageIndex != null)
            {
                CRound round = (CRound)roundsList[(int)bestRoundDrivePercentageIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Best Drive Percentage in a Round", bestRoundDrivePercentage.ToString("n2"), name, date, course);
            }

            if (worstRoundDrivePercentageIndex != null)
            {
                CRound round = (CRound)roundsList[(int)worstRoundDrivePercentageIndex];
                String name = BuildNameString(round.Player);
                String date = round.StartTime.ToShortDateString();
                String course = round.Course.Name;
                AddDataToListView("lvgRounds", "Worst Drive Percentage in a Round", worstRoundDrivePercentage.ToString("n2"), name, date, course);
            }

            // Career rows read the value back from the holder's record and leave the date and
            // course columns empty, since the figure spans many rounds.
            if (bestPuttsIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestPuttsIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Putts Per Hole Average", record.careerPuttsPerHole.ToString("n2"), name, "", "");
            }

            if (worstPuttsIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstPuttsIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Putts Per Hole Average", record.careerPuttsPerHole.ToString("n2"), name, "", "");
            }

            if (bestDrivePercentageIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestDrivePercentageIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Drive Percentage Average", record.careerDrivePercentage.ToString("n2"), name, "", "");
            }

            if (worstDrivePercentageIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstDrivePercentageIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Drive Percentage Average", record.careerDrivePercentage.ToString("n2"), name, "", "");
            }

            if (bestGreensInRegIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestGreensInRegIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Greens In Regulation Percentage", record.careerGreensInReg.ToString("n2"), name, "", "");
            }

            if (worstGreensInRegIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstGreensInRegIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Greens In Regulation Percentage", record.careerGreensInReg.ToString("n2"), name, "", "");
            }

            // Hazard save rows are added before the scrambling and bounceback rows, unlike the
            // order the values are compiled in.
            if (bestHazardSaveIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestHazardSaveIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Hazard Save Percentage", record.careerHazardSave.ToString("n2"), name, "", "");
            }

            if (worstHazardSaveIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstHazardSaveIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Hazard Save Percentage", record.careerHazardSave.ToString("n2"), name, "", "");
            }

            if (bestScramblingIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestScramblingIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Scrambling Percentage", record.careerScrambling.ToString("n2"), name, "", "");
            }

            if (worstScramblingIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstScramblingIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Scrambling Percentage", record.careerScrambling.ToString("n2"), name, "", "");
            }

            if (bestBouncebackIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)bestBouncebackIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Best Bounceback Percentage", record.careerBounceback.ToString("n2"), name, "", "");
            }

            if (worstBouncebackIndex != null)
            {
                CareerPlayerRecords record = (CareerPlayerRecords)careerPlayerStats[(int)worstBouncebackIndex];
                String name = BuildNameString(record.Player);
                AddDataToListView("lvgCareer", "Worst Bounceback Percentage", record.careerBounceback.ToString("n2"), name, "", "");
            }
            
            // Must follow every AddDataToListView call, since rows added afterwards would keep
            // their default background.
            ColourListRows(recordsListView);
        }

        private String BuildNameString(CPlayer recordHolder)
        {
            // Forename and surname, joined by a single space.
            String player = recordHolder.Forename;
            player += " ";
            player += recordHolder.Surname;

            return player;
        }

        private void BuildRoundsList(DataSet data)
        {
            // A fresh list is made on each call.
            roundsList = new ArrayList();

            foreach (DataRow row in data.Tables[0].Rows)
            {
                // Column 8 of the first table holds the round ID; Convert.ToInt32 throws on a
                // DBNull value there.
                int roundID = Convert.ToInt32(row.ItemArray[8]);
                CRound round = myDatabase.GetRound(roundID);
                // Rounds that GetRound cannot supply are dropped, so positions in roundsList can
                // differ from DataSet row positions.
                if (round != null)
                {
                    roundsList.Add(round);
                }
            }
        }

        /// <summary>
        /// Adds one round's hole-by-hole counters to its player's career record, creating that
        /// record the first time the player is seen. Each nullable Total...Holes counter stays null
        /// until a round contributes that kind of hole, and CompileCareerData uses null to keep the
        /// player out of that record.
        /// </summary>
        private void AddRoundStatsToCareerPlayerStats(ArrayList careerPlayerStats, CRound round)
        {
            CareerPlayerRecords foundRecord = null;
            // Linear search by PlayerID; a new record is added only when none matches, so at most
            // one exists per player.
            foreach (CareerPlayerRecords record in careerPlayerStats)
            {
                if (record.Player.PlayerID == round.Player.PlayerID)
                {
                    foundRecord = record;
                }
            }
            if (foundRecord == null)
            {
                foundRecord = new CareerPlayerRecords(round.Player);
                careerPlayerStats.Add(foundRecord);
            }

            // Local to each call, so the first hole of a round is never a bounceback chance, even
            // after a bad last hole in the previous round.
            Boolean prevHoleWasOverPar = false;

            foreach (CHoleScore hole in round.holes)
            {
                // Par for the tee the round was played from, or 0 when the hole has no entry for
                // that tee.
                int par = GetParForHole(hole.Hole.HoleTees, round.Tee.TeeID);

                if (round.Putts)
                {
                    // The switch from null to 0 happens on this player's first putt-tracked round,
                    // making the player eligible for the putt, green and scrambling records.
                    if (foundRecord.TotalPuttHoles == null)
                    {
                        foundRecord.TotalPuttHoles = 0;
                    }
                    // A hole with no putts recorded adds nothing to the total but still counts as
                    // a putt hole.
                    foundRecord.TotalPutts += hole.Putts ?? 0;
                    foundRecord.TotalPuttHoles += 1;

                    // Score minus putts is the strokes taken before the first putt, and reaching
                    // the green in par minus two or fewer is a green in regulation. Example: par
                    // 4, score 4 and 2 putts gives 2 <= 2, so it counts. When hole.Putts is null
                    // the subtraction is null, and both comparisons are false.
                    if ((hole.Score - hole.Putts) <= par - 2)
                    {
                        foundRecord.TotalGreensInReg++;
                    }

                    // A missed green that still ends at par or better is a scramble. Example: par
                    // 4, score 4 and 1 putt gives 3 > 2 and 4 <= 4, so it counts.
                    if ((hole.Score - hole.Putts) > par - 2 && hole.Score <= par)
                    {
                        foundRecord.TotalScrambled++;
                    }
                }

                // Only holes of par 4 or more count, as in GetDrivePercentage.
                if (round.FairwayDrive && par > 3)
                {
                    if (foundRecord.TotalFairwayDriveHoles == null)
                    {
                        foundRecord.TotalFairwayDriveHoles = 0;
                    }
                    // A hole without a drive recorded counts as missed, as in GetDrivePercentage.
                    if (hole.FairwayDrive == true)
                    {
                        foundRecord.TotalFairwayDrives++;
                    }
                    foundRecord.TotalFairwayDriveHoles += 1;
                }

                // A bounceback chance is any hole that follows an over-par hole, and it succeeds
                // only when this hole is under par. Example: a bogey then a birdie adds one chance
                // and one success, while a bogey then a par adds only the chance.
                if (prevHoleWasOverPar)
                {
                    if (foundRecord.TotalBouncebackHoles == null)
                    {
                        foundRecord.TotalBouncebackHoles = 0;
                    }
                    if (hole.Score < par)
                    {
                        foundRecord.TotalBounceback++;
                    }
                    foundRecord.TotalBouncebackHoles += 1;
                }

                // Set after the bounceback check, so that when the next hole is read the flag
                // describes the hole before it.
                if (hole.Score > par)
                {
                    prevHoleWasOverPar = true;
                }
                else
                {
                    prevHoleWasOverPar = false;
                }

                // A hole with any bunker shot or drop is a hazard hole, and it is saved when it
                // still finishes at par or better.
                if ((hole.BunkerShots > 0) || (hole.Drops > 0))
                {
                    if (foundRecord.TotalHazardSaveHoles == null)
                    {
                        foundRecord.TotalHazardSaveHoles = 0;
                    }
                    if (hole.Score <= par)
                    {
                        foundRecord.TotalHazardSave++;
                    }
                    foundRecord.TotalHazardSaveHoles += 1;
                }
            }
            
            // Called once per round after that round's counters are added, so each player's last
            // call comes after all of that player's rounds.
            foundRecord.CalculateFinalStats();
        }

        /// <summary>
        /// One pass over roundsList that updates each round record in place and, through
        /// AddRoundStatsToCareerPlayerStats, builds careerPlayerStats. Comparisons are strict, so
        /// on a tie the earlier round in the list keeps the record.
        /// </summary>
        private void CompileRoundData()
        {
            int roundIndex = 0;
            // Recreated here, so CompileCareerData must run after this method.
            careerPlayerStats = new ArrayList();

            foreach (CRound round in roundsList)
            {
                int score = round.TotalScore - round.Tee.Par;
                // A round with no net score stays null and takes no part in the net records.
                int? netScore = round.NetScore != null ? round.NetScore - round.Tee.Par : round.NetScore;
                int birdieScore = GetNumScoresInRound(round, -1);
                int eagleScore = GetNumScoresInRound(round, -2);
                double drivePercentage = GetDrivePercentage(round);
                double puttsPerHole = GetPuttsPerHole(round);

                AddRoundStatsToCareerPlayerStats(careerPlayerStats, round);

                // Worst means the highest relative score. Example: rounds of +5, +8 and +8 leave
                // worstScore at 8, with the index of the second round.
                if (score > worstScore)
                {
                    worstScore = score;
                    worstScoreIndex = roundIndex;
                }

                if (netScore != null)
                {
                    if (netScore > worstNetScore)
                    {
                        worstNetScore = (int)netScore;
                        worstNetScoreIndex = roundIndex;
                    }
                }

                if (score < bestScore)
                {
                    bestScore = score;
                    bestScoreIndex = roundIndex;
                }

                if (netScore != null)
                {
                    if (netScore < bestNetScore)
                    {
                        bestNetScore = (int)netScore;
                        bestNetScoreIndex = roundIndex;
                    }
                }

                // The birdie and eagle counts come from GetNumScoresInRound; the first round
                // reaching the highest count keeps the record.
                if (birdieScore > mostBirdies)
                {
                    mostBirdies = birdieScore;
                    mostBirdiesIndex = roundIndex;
                }

                if (eagleScore > mostEagles)
                {
                    mostEagles = eagleScore;
                    mostEaglesIndex = roundIndex;
                }

                // Putt and drive records only consider rounds flagged as tracking them. The
                // helpers return 0 for other rounds, and that 0 would otherwise take the
                // best-putts record.
                if (round.Putts)
                {
                    if (puttsPerHole > worstRoundPutts)
                    {
                        worstRoundPutts = puttsPerHole;
                        worstRoundPuttsIndex = roundIndex;
                    }
                }

                if (round.Putts)
                {
                    if (puttsPerHole < bestRoundPutts)
                    {
                        bestRoundPutts = puttsPerHole;
                        bestRoundPuttsIndex = roundIndex;
                    }
                }

                if (round.FairwayDrive)
                {
                    if (drivePercentage > bestRoundDrivePercentage)
                    {
                        bestRoundDrivePercentage = drivePercentage;
                        bestRoundDrivePercentageIndex = roundIndex;
                    }
                }

                if (round.FairwayDrive)
                {
                    if (drivePercentage < worstRoundDrivePercentage)
                    {
                        worstRoundDrivePercentage = drivePercentage;
                        worstRoundDrivePercentageIndex = roundIndex;
                    }
                }

                // Advanced for every round, qualifying or not, so it stays equal to the round's
                // position in roundsList.
                roundIndex++;
            }
        }

        /// <summary>
        /// Scans the per-player totals for career bests and worsts using local sentinels, writing
        /// only the index fields; SetRoundData reads the values back from the records. Strict
        /// comparisons keep the earlier player on ties.
        /// </summary>
        private void CompileCareerData()
        {
            double bestCareerPutts = 99999;
            double worstCareerPutts = -1;
            double bestCareerDrivePercentage = -1;
            double worstCareerDrivePercentage = 101;
            double bestCareerGreensInReg = -1;
            double worstCareerGreensInReg = 101;
            double bestCareerScrambling = -1;
            double worstCareerScrambling = 101;
            double bestCareerBounceback = -1;
            double worstCareerBounceback = 101;
            double bestCareerHazardSave = -1;
            double worstCareerHazardSave = 101;

            int index = 0;

            foreach (CareerPlayerRecords record in careerPlayerStats)
            {
                // A null counter means the player had no round tracking that statistic, so the
                // player is skipped rather than compared on a default value.
                if (record.TotalPuttHoles != null)
                {
                    if (record.careerPuttsPerHole < bestCareerPutts)
                    {
                        bestCareerPutts = record.careerPuttsPerHole;
                        bestPuttsIndex = index;
                    }
                    if (record.careerPuttsPerHole > worstCareerPutts)
                    {
                        worstCareerPutts = record.careerPuttsPerHole;
                        worstPuttsIndex = index;
                    }
                }

                if (record.TotalFairwayDriveHoles != null)
                {
                    if (record.careerDrivePercentage > bestCareerDrivePercentage)
                    {
                        bestCareerDrivePercentage = record.careerDrivePercentage;
                        bestDrivePercentageIndex = index;
                    }
                    if (record.careerDrivePercentage < worstCareerDrivePercentage)
                    {
                        worstCareerDrivePercentage = record.careerDrivePercentage;
                        worstDrivePercentageIndex = index;
                    }
                }

                // Greens in regulation and scrambling are only counted in rounds with putts
                // recorded, so they share the putt-hole guard.
                if (record.TotalPuttHoles != null)
                {
                    if (record.careerGreensInReg > bestCareerGreensInReg)
                    {
                        bestCareerGreensInReg = record.careerGreensInReg;
                        bestGreensInRegIndex = index;
                    }
                    if (record.careerGreensInReg < worstCareerGreensInReg)
                    {
                        worstCareerGreensInReg = record.careerGreensInReg;
                        worstGreensInRegIndex = index;
                    }
                }

                if (record.TotalPuttHoles != null)
                {
                    if (record.careerScrambling > bestCareerScrambling)
                    {
                        bestCareerScrambling = record.careerScrambling;
                        bestScramblingIndex = index;
                    }
                    if (record.careerScrambling < worstCareerScrambling)
                    {
                        worstCareerScrambling = record.careerScrambling;
                        worstScramblingIndex = index;
                    }
                }

                if (record.TotalHazardSaveHoles != null)
                {
                    if (record.careerHazardSave > bestCareerHazardSave)
                    {
                        bestCareerHazardSave = record.careerHazardSave;
                        bestHazardSaveIndex = index;
                    }
                    if (record.careerHazardSave < worstCareerHazardSave)
                    {
                        worstCareerHazardSave = record.careerHazardSave;
                        worstHazardSaveIndex = index;
                    }
                }

                if (record.TotalBouncebackHoles != null)
                {
                    if (record.careerBounceback > bestCareerBounceback)
                    {
                        bestCareerBounceback = record.careerBounceback;
                        bestBouncebackIndex = index;
                    }
                    if (record.careerBounceback < worstCareerBounceback)
                    {
                        worstCareerBounceback = record.careerBounceback;
                        worstBouncebackIndex = index;
                    }
                }

                // Matches the record's position in careerPlayerStats.
                index++;
            }            
        }

        /// <summary>
        /// Percentage of holes of par 4 or more where the fairway was hit. Example: 14 such holes
        /// with 7 hits gives 50.0. Returns 0 when the round does not track drives or has no such
        /// holes, as on an all-par-3 course.
        /// </summary>
        private double GetDrivePercentage(CRound round)
        {
            int numFairwayDrivingHoles = 0;
            int numSuccessfulDrives = 0;
            double drivingPercentage = 0;
            
            if ( round.FairwayDrive)
            {
                foreach (CHoleScore hole in round.holes)
                {
                    int par = GetParForHole(hole.Hole.HoleTees, round.Tee.TeeID);
                    if (par > 3)
                    {
                        numFairwayDrivingHoles++;
                        // A null entry counts as a miss, since the hole has already been added to
                        // the count above.
                        if (hole.FairwayDrive != null)
                        {
                            if ((Boolean)hole.FairwayDrive)
                            {
                                numSuccessfulDrives++;
                            }
                        }
                    }
                }
                if (numFairwayDrivingHoles > 0)
                {
                    drivingPercentage = (Convert.ToDouble(numSuccessfulDrives) / Convert.ToDouble(numFairwayDrivingHoles)) * 100;
                }
            }

            return drivingPercentage;
        }

        /// <summary>
        /// Total putts divided by the course's hole count, not by the number of holes with putts
        /// recorded. Example: 32 putts on an 18-hole course gives about 1.78. Returns 0 when the
        /// round does not track putts.
        /// </summary>
        private double GetPuttsPerHole(CRound round)
        {
            int putts = 0;
            double puttsPerHole = 0;
            if (round.Putts == true)
            {
                foreach (CHoleScore hole in round.holes)
                {
                    if (hole.Putts != null)
                    {
                        putts += (int)hole.Putts;
                    }
                }
                // Both operands are doubles, so the fractional part is kept.
                puttsPerHole = Convert.ToDouble(putts) / Convert.ToDouble( round.Course.NumHoles);
            }

            return puttsPerHole;
        }

        /// <summary>
        /// Looks up a hole's par for one tee: the first CHoleTee whose tee ID matches wins, and 0
        /// is returned when none does.
        /// </summary>
        private int GetParForHole(ArrayList holeTees, int teeID)
        {
            int result = 0;
            foreach (CHoleTee holeTee in holeTees)
            {
                if (holeTee.Tee.TeeID == teeID)
                {
                    result = holeTee.Par;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Counts holes whose score minus par equals the given value exactly, so -1 counts birdies
        /// and -2 counts eagles; a hole at -3 is in neither count.
        /// </summary>
        private int GetNumScoresInRound(CRound round, int score)
        {
            int result = 0;
            foreach (CHoleScore hole in round.holes)
            {
                int relScore = hole.Score - GetParForHole(hole.Hole.HoleTees, round.Tee.TeeID);
                if (relScore == score)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// The values fill the columns in designer order: record name, value, holder, date and
        /// course.
        /// </summary>
        private void AddDataToListView(String groupName, String recordName, String recordDetails, String name, String date, String course)
        {
            String[] resultData = { recordName, recordDetails, name, date, course };
            ListViewItem resultLine = new ListViewItem(resultData);
            // The group is looked up by the Name set in the designer, "lvgRounds" or "lvgCareer",
            // not by its header text.
            resultLine.Group = recordsListView.Groups[groupName];
            resultLine.Text = recordName;
            resultLine.ForeColor = Color.Black;
            recordsListView.Items.Add(resultLine);
        }

        /// <summary>
        /// Stripes rows by their order in the Items collection: even positions white, odd ones
        /// light goldenrod yellow. Example: the first row is white and the second is yellow.
        /// </summary>
        private void ColourListRows(ListView lv)
        {
            int recNum = 0;
            foreach (ListViewItem line in lv.Items)
            {
                if (recNum % 2 == 1)
                {
                    line.BackColor = Color.LightGoldenrodYellow;
                }
                else
                {
                    line.BackColor = Color.White;
                }
                recNum++;
            }
        }
    }
}
