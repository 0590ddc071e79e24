/*
 * Builds a two-page course report for one player, one course and one date range.
 * CreateCourseReport runs the steps in a fixed order. It writes the course details, calls
 * GenerateData to fill the per-hole score lists and rank the holes by difficulty, then adds the
 * tees table, round summary and average-scores table to page one. Page two gets the
 * score-distribution table and a pie chart saved as an image. The table builders only read the
 * lists that GenerateData fills, so GenerateData must run first. Rows come back from the stored
 * procedures GetRoundsPlayedData and GetScoresForHoles and are read by column position.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using ZedGraph;

namespace GolfStatPro
{
    /// <summary>
    /// Builds the course report.
    /// </summary>
    public class CourseReport
    {
        #region Constants
        /// <summary>
        /// XSpacing (15) is used as a vertical step. It separates the Round Info lines and is
        /// reserved once per hole when the graph is placed below the breakdown table. XBorder (30)
        /// serves as a y offset there, and XGraphSize (600) is the chart width.
        /// </summary>
        const int XSpacing      = 15;
        const int XBorder        = 30;
        const int XGraphBorder  = 70;
        const int XGraphSize    = 600;

        #endregion
        #region Private Fields
        /// <summary>
        /// These are parallel per-hole lists, each with NumHoles boxed int entries indexed by hole
        /// number minus one. GenerateData rebuilds them on every call.
        /// </summary>
        private ArrayList scores_Totals;
        private ArrayList scores_Albatrosses;
        private ArrayList scores_Eagles;
        private ArrayList scores_Birdies;
        private ArrayList scores_Pars;
        private ArrayList scores_Bogeys;
        private ArrayList scores_Doubles;
        private ArrayList scores_Others;
        private ArrayList scores_TimesPlayed;
        /// <summary>
        /// Holds zero-based hole indexes, ordered from the hole played furthest over par to the one
        /// furthest under.
        /// </summary>
        private ArrayList scores_StrokeIndex;
        #endregion

        #region Public Methods

        #region CreateCourseReport
        /// <summary>
        /// Every position is an absolute y value chosen so the sections stack down the page. On
        /// page one, course info starts at 60, tees at 160, round info at 295 and averages at 400.
        /// On page two, the breakdown starts at 60 and its table at 85, with the graph below it.
        /// </summary>
        public void CreateCourseReport(string filename, int playerID, int courseID, Database database, 
             DateTime start, DateTime end, COptions options)
        {
            CCourse course = database.GetCourse (courseID);

            ReportCreator report = new ReportCreator ();
            report.CreateNewReport ("Course Report", course.Name, "GolfStatPro");
            report.StartNewPage ();            

            /////////////////////
            //COURSE INFO
            /////////////////////
            report.SetMinorHeading ("Course Info", 0, 60);

            report.AddText ("Name : " + course.Name, 0, 85, 1);
            // The address column starts at half the usable width, which is the page width less
            // both margins. The address text sits 55 units to the right of its label.
            report.AddText ("Address : ", (report.PageWidth - report.LeftMarginWidth - report.RightMarginWidth) / 2, 85, 1);
            report.AddText (course.Address, (report.PageWidth - report.LeftMarginWidth - report.RightMarginWidth) / 2 + 55, 85, 4);
            report.AddText ("Phone Number : " + course.PhoneNo, 0 , 100, 1);
            report.AddText ("Number of Holes : " + course.NumHoles.ToString (), 0, 115, 1);
            // Only the first tee's par is shown, so the course must have at least one tee.
            report.AddText ("Par : " + ((CTee) course.tees[0]).Par, 0, 130, 1);

            // This must run before CreateScoresTable and CreateHolesBreakdownTable, which index
            // the lists it fills.
            GenerateData (course, playerID, database, start, end);

            report.SetMinorHeading ("Tees", 0, 160);
            CreateTeesTable (report, course, 195);                        

            DisplayRoundInfo (report, database, course, playerID, 295,
                start, end);

            /////////////////////
            //AVERAGE SCORES
            /////////////////////
            report.SetMinorHeading ("Average Scores Per Hole", 0, 400);
            CreateScoresTable (report, course, database, start, end, 430);

            report.StartNewPage ();
                
            /////////////////////
            //SCORES BREAKDOWN
            /////////////////////
            report.SetMinorHeading ("Scores Distribution By Hole", 0, 60);
            CreateHolesBreakdownTable (report, course, start, end);
            
            CreateScoresGraph (report, options, course, playerID, database, start, end);

            report.FinaliseReport (filename);
        }
        #endregion
        #region DisplayRoundInfo()
        /// <summary>
        /// Summarises every round returned for the player and course in the date range: count, mean
        /// score, and the best and worst rounds. Best and worst are judged by strokes relative to
        /// par, not by raw score.
        /// </summary>
        public static void DisplayRoundInfo (ReportCreator report, Database database, 
            CCourse course, int playerID, int yPos, DateTime start, DateTime end)
        {
            // The value, name and type arrays are parallel. Entry k of each describes the same
            // parameter, so they must stay equal in length and order.
            object[] paramValues = {
                                       playerID,
                                       course.CourseID,
                                       -1,
                                       start,
                                       end
                                   };

            string[] paramNames = {
                                      "@PlayerID",
                                      "@CourseID",
                                      "@TeeID",
                                      "@Start",
                                      "@End"
                                  };

            SqlDbType[] paramTypes = {
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.DateTime,
                                         SqlDbType.DateTime
                                     };

            DataSet ds_round = database.ExecuteStoredProc ("GetRoundsPlayedData", paramValues, paramNames, paramTypes);

            /////////////////////
            //CALCULATE INFO
            /////////////////////
            int bestScore = 10000;
            int bestDiff = 10000;
            int worstScore = 0;
            int worstDiff = -100;
            string bestRound = "";
            string worstRound = "";

            double avSum = 0;

            int total = 0;

            foreach (DataRow dataRow in ds_round.Tables[0].Rows)
            {
                // For GetRoundsPlayedData rows, column 2 is read as the score and column 3 as par.
                // Columns 5 and 6 are joined with a space to label a round.
                int score = Convert.ToInt32 (dataRow.ItemArray [2]);
                int par = Convert.ToInt32 (dataRow.ItemArray [3]);

                int courseID = Convert.ToInt32 (dataRow.ItemArray [0]);

                total += score;

                int difference = score - par;

                // The comparisons are strict, so on a tie the earliest row keeps the title. For
                // example, two rounds both at +3 leave the first as the worst.
                if (difference > worstDiff)
                {
                    worstScore = score;
                    worstDiff = difference;

                    worstRound = dataRow.ItemArray [5].ToString () + " " + dataRow.ItemArray [6].ToString ();
                }

                if (difference < bestDiff)
                {
                    bestScore = score;
                    bestDiff = difference;

                    bestRound = dataRow.ItemArray [5].ToString () + " " + dataRow.ItemArray [6].ToString ();
                }
            }

            // The mean uses double division, so 230 strokes over 3 rounds gives 76.67 once
            // formatted with "f2".
            avSum = (double) total / (double) ds_round.Tables [0].Rows.Count;

            /////////////////////
            //DISPLAY INFO
            /////////////////////
            string bestString = "";
            // The difference is shown with an explicit sign, or as E when level. For example, 78
            // on a par 72 shows as "78(+6)" and 70 shows as "70(-2)".
            if (bestDiff > 0)
            {
                bestString = "+" + bestDiff;
            }
            else if (bestDiff < 0)
            {
                bestString = bestDiff.ToString ();
            }
            else
            {
                bestString = "E";
            }

            string worstString = "";
            if (worstDiff > 0)
            {
                worstString = "+" + worstDiff;
            }
            else if (worstDiff < 0)
            {
                worstString = worstDiff.ToString ();
            }
            else
            {
                worstString = "E";
            }

            report.SetMinorHeading ("Round Info",  0, yPos);
            // The four lines land at yPos+25 onwards in steps of 15, because XSpacing is 15 and
            // XBorder is 30.
            yPos = yPos + 25;
            report.AddText ("Number of Rounds : " + ds_round.Tables [0].Rows.Count.ToString (), 0, yPos, 1);
            report.AddText ("Average Round : " + avSum.ToString ("f2"), 0, yPos + XSpacing, 1);
            report.AddText ("Best Round : " + bestScore + "(" + bestString + ") - " + bestRound, 0, yPos + XBorder, 1);
            report.AddText ("Worst Round : " + worstScore + "(" + worstString + ") - " + worstRound, 0, yPos + 45, 1);
        }
        #endregion

        #endregion
        #region Private Methods

        #region CreateScoresGraph
        /// <summary>
        /// Renders a pie chart of hole scores to a JPEG in the temp folder and places it on the
        /// current page below the breakdown table.
        /// </summary>
        private void CreateScoresGraph (ReportCreator report, COptions options, CCourse course, int playerID, Database database,
            DateTime start, DateTime end)
        {
            ZedGraphControl graph = new ZedGraphControl ();
            CGraphing graphing = new CGraphing (database, options);
            
            CPieChartPane pane = new CPieChartPane ();
            
            // These parameters match GenerateData's query, so the chart covers the same rows as
            // the tables.
            object[] paramValues = {
                                       playerID,
                                       course.CourseID,
                                       -1,
                                       -1,
                                       -1,
                                       -1,
                                       start,
                                       end
                                   };

            string[] paramNames = {
                                      "@PlayerID",
                                      "@CourseID",
                                      "@TeeID",
                                      "@Hole",
                                      "@Par",
                                      "@TeeOffClub",
                                      "@Start",
                                      "@End"
                                  };

            SqlDbType[] paramTypes = {
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.DateTime,
                                         SqlDbType.DateTime
                                     };
            DataSet ds_holes = database.ExecuteStoredProc ("GetScoresForHoles", paramValues, paramNames, paramTypes);
            CGraphData data = graphing.GetScoresForHolePar (ds_holes, course.Name, playerID);         

            // The pane is attached to the control before LoadGraph receives both of them.
            graph.GraphPane = pane;
            pane.LoadGraph (data, graph);
            graph.Size = new Size (XGraphSize, 500);
            graph.BorderStyle = BorderStyle.None;
            graph.GraphPane.Border.IsVisible = true;
            graph.GraphPane.Border.Width = 3;
            graph.GraphPane.Border.Color = Color.White;
            graph.GraphPane.Title.Text = "Hole Scores";
            graph.GraphPane.Fill = new Fill (Color.White);
            graph.GraphPane.Chart.Fill = new Fill (Color.White);

            graph.Invalidate ();

            // A random file name keeps repeated reports from colliding in the temp folder.
            string image = TempFiles.GetTempFolder () + TempFiles.GetRandomFilename (".jpg");
            // The rendered bitmap is disposed as soon as it has been saved.
            using (Image chart = graph.GraphPane.GetImage ())
                chart.Save (image, ImageFormat.Jpeg);

            // The image is pushed down 15 units per hole to clear the breakdown table. With 18
            // holes it sits at 140 + 270 = 410.
            report.AddImage (image, 40, 140 + XSpacing * course.NumHoles);
            graph.Dispose ();
        }
        #endregion
        #region GenerateData()
        /// <summary>
        /// Counts each hole's results in the date range by category and keeps stroke totals and
        /// play counts per hole, then ranks the holes.
        /// </summary>
        public void GenerateData (CCourse course, int playerID, Database database,
                            DateTime start, DateTime end)
        {
            // The lists are recreated so repeated calls start from zero instead of adding to
            // earlier counts.
            scores_Albatrosses = new ArrayList ();
            scores_Totals = new ArrayList ();
            scores_Birdies = new ArrayList ();
            scores_Bogeys = new ArrayList ();
            scores_Doubles = new ArrayList ();
            scores_Eagles = new ArrayList ();
            scores_Others = new ArrayList ();
            scores_Pars = new ArrayList ();
            scores_TimesPlayed = new ArrayList ();
            
            // Every hole gets a zero entry in advance, so the counting loop can index by hole
            // directly.
            for (int i = 0; i < course.NumHoles; i++)
            {
                scores_Albatrosses.Add (0);
                scores_Totals.Add (0);
                scores_Birdies.Add (0);
                scores_Bogeys.Add (0);
                scores_Doubles.Add (0);
                scores_Eagles.Add (0);
                scores_Others.Add (0);
                scores_Pars.Add (0);
                scores_TimesPlayed.Add (0);
            }

            object[] paramValues = {
                                       playerID,
                                       course.CourseID,
                                       -1,
                                       -1,
                                       -1,
                                       -1,
                                       start,
                                       end
                                   };

            string[] paramNames = {
                                      "@PlayerID",
                                      "@CourseID",
                                      "@TeeID",
                                      "@Hole",
                                      "@Par",
                                      "@TeeOffClub",
                                      "@Start",
                                      "@End"
                                  };

            SqlDbType[] paramTypes = {
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.Int,
                                         SqlDbType.DateTime,
                                         SqlDbType.DateTime
                                     };
            

            DataSet ds_holes = database.ExecuteStoredProc ("GetScoresForHoles", paramValues, paramNames, paramTypes);

            // Each row is one played hole. Column 2 is the score, column 3 is par and column 13 is
            // the hole number.
            for (int i = 0; i < ds_holes.Tables[0].Rows.Count; i++)
            {
                int score = Convert.ToInt32 (ds_holes.Tables[0].Rows[i].ItemArray[2]);
                int scoreDiff = score - Convert.ToInt32 (ds_holes.Tables[0].Rows[i].ItemArray[3]);
                // Hole numbers are 1-based and must lie between 1 and NumHoles. Any other value
                // falls outside the pre-sized lists and throws.
                int hole = Convert.ToInt32 (ds_holes.Tables[0].Rows[i].ItemArray[13]);
                scores_TimesPlayed [hole - 1] = ((int) scores_TimesPlayed[hole - 1]) + 1;
                scores_Totals [hole - 1] = ((int) scores_Totals [hole - 1]) + score;
                // The category comes from the score minus par. For example, 6 on a par 4 gives 2,
                // which counts as a double bogey.
                switch(scoreDiff)
                {
                    case -3:
                        scores_Albatrosses [hole - 1] = ((int) scores_Albatrosses[hole-1])+1;
                        break;
                    case -2:
                        scores_Eagles [hole - 1] = ((int) scores_Eagles[hole-1])+1;
                        break;
                    case -1:
                        scores_Birdies [hole - 1] = ((int) scores_Birdies[hole-1])+1;
                        break;
                    case 0:
                        scores_Pars [hole - 1] = ((int) scores_Pars[hole-1])+1;
                        break;
                    case 1:
                        scores_Bogeys [hole - 1] = ((int) scores_Bogeys[hole-1])+1;
                        break;
                    case 2:
                        scores_Doubles [hole - 1] = ((int) scores_Doubles[hole-1])+1;
                        break;
                    // Anything from four under upwards and from a triple bogey upwards lands here.
                    default:
                        scores_Others [hole - 1] = ((int) scores_Others[hole-1])+1;
                        break;
                }
            }

            // This needs the totals and play counts just computed.
            CalculateNewStrokeIndexes (course);
        }
        #endregion
        #region CalculateNewStrokeIndexes
        /// <summary>
        /// Ranks holes by how far the average score sits above the first tee's par.
        /// scores_StrokeIndex receives hole indexes, hardest first.
        /// </summary>
        private void CalculateNewStrokeIndexes (CCourse course)
        {
            ArrayList total = new ArrayList ();
            ArrayList sorted = new ArrayList ();
            scores_StrokeIndex = new ArrayList ();

            for (int i = 0; i < scores_Totals.Count; i++)
            {
                // For example, a par 4 with 13 strokes over 3 plays averages 4.33, a difference of
                // 0.33.
                double average = Convert.ToDouble (scores_Totals [i]) / Convert.ToDouble (scores_TimesPlayed [i]);
                double diff = average - ((CHoleTee) ((CHole) course.holes [i]).HoleTees[0]).Par;
                total.Add (diff);
            }

            // This is an insertion sort into descending order. sorted holds the differences and
            // scores_StrokeIndex holds the matching hole indexes at the same positions.
            for (int i = 0; i < total.Count; i++)
            {
                bool inserted = false;

                for (int j = 0; j < sorted.Count; j++)
                {
                    // The comparison is strict, so equal differences keep hole order. For
                    // differences [0.5, 1.2, 0.5], the result is [1, 0, 2].
                    if (Convert.ToDouble (total[i]) > Convert.ToDouble (sorted[j]))
                    {
                        scores_StrokeIndex.Insert (j, i);
                        sorted.Insert (j, total [i]);
                        inserted = true;
                        break;
                    }
                }

                if (!inserted)
                {
                    scores_StrokeIndex.Add (i);
                    sorted.Add (total [i]);
                }
            }
        }
        #endregion

        #region GetParsString()
        /// <summary>
        /// Joins the par of every tee on the hole with "/", for example "4/4/5".
        /// </summary>
        private string GetParsString (CHole hole)
        {
            string parsString = string.Empty;
            
            foreach (CHoleTee holetee in hole.HoleTees)
            {
                if (parsString.Length > 0)
                    parsString += "/";
                parsString += holetee.Par;
            }

            return parsString;
        }
        #endregion
        #region GetLengthString()
        /// <summary>
        /// Joins the known tee lengths with "/". Tees without a length are left out rather than
        /// shown as a gap, and "N/A" is returned when none are known.
        /// </summary>
        private string GetLengthString (CHole hole)
        {
            string lengthString = string.Empty;

            foreach (CHoleTee holetee in hole.HoleTees)
            {
                if (holetee.Length.HasValue)
                {
                    if (lengthString.Length > 0)
                        lengthString += "/";

                    lengthString += holetee.Length.ToString ();
                }
            }

            if (lengthString.Length == 0)
                lengthString = "N/A";

            return lengthString;
        }
        #endregion
        #region GetSIString()
        /// <summary>
        /// Built the same way as the length string, but from the tee stroke indexes.
        /// </summary>
        private string GetSIString (CHole hole)
        {
            string siString = string.Empty;

            foreach (CHoleTee holetee in hole.HoleTees)
            {
                if (holetee.StrokeIndex.HasValue)
                {
                    if (siString.Length > 0)
                        siString += "/";

                    siString += holetee.StrokeIndex.ToString ();
                }
            }

            if (siString.Length == 0)
                siString = "N/A";

            return siString;
        }
        #endregion

        #region CreateScoresTable()
        /// <summary>
        /// Writes one row per hole with its average score and both the printed and the
        /// score-derived stroke index.
        /// </summary>
        private void CreateScoresTable (ReportCreator report, CCourse course, Database database,
                            DateTime start, DateTime end, int yPos)
        {
            DataTable dt = new DataTable ();

            dt.Columns.Add ("Hole");
            dt.Columns.Add ("Par");
            dt.Columns.Add ("Length");
            dt.Columns.Add ("Average Score");
            dt.Columns.Add ("Stroke Index");
            dt.Columns.Add ("Stroke Index By Av. Score");

            foreach (CHole hole in course.holes)
            {
                // The lists are indexed by hole number minus one, which relies on the numbers
                // matching the positions GenerateData used.
                double average = Convert.ToDouble (scores_Totals [hole.Number - 1]) / Convert.ToDouble (scores_TimesPlayed [hole.Number - 1]);
                // IndexOf gives a hole's zero-based rank, and adding 1 turns it into a stroke
                // index. With the ranking [1, 0, 2], hole 2 gets index 1 and hole 1 gets 2.
                AddAvScoreDataRow (dt, hole.Number, GetParsString (hole), GetLengthString (hole), average, GetSIString (hole), scores_StrokeIndex.IndexOf (hole.Number - 1) + 1);
            }

            report.CreateTable (dt, dt.Rows.Count, dt.Columns.Count, 0, yPos);
        }
        #endregion
        #region CreateTeesTable()
        /// <summary>
        /// Adds a row per tee and returns how many were added, which equals the table's row count.
        /// </summary>
        private int CreateTeesTable (ReportCreator report, CCourse course, int yPos)
        {
            int noTees = 0;

            DataTable dt = new DataTable();

            dt.Columns.Add ("Name");
            dt.Columns.Add ("Par");
            dt.Columns.Add ("Length");

            foreach (CTee tee in course.tees)
            {
                noTees++;
                AddTeesDataRow(dt, tee.Name, tee.Par, tee.Length);
            }

            report.CreateTable (dt, dt.Rows.Count, dt.Columns.Count, 0, yPos);

            return noTees;
        }
        #endregion
        #region CreateHolesBreakdownTable()
        private void CreateHolesBreakdownTable (ReportCreator report, CCourse course,
                DateTime start, DateTime end)
        {
            DataTable dt = new DataTable ();

            dt.Columns.Add ("Hole");
            dt.Columns.Add ("Par");
            dt.Columns.Add ("Length");
            dt.Columns.Add ("Albatrosses");
            dt.Columns.Add ("Eagles");
            dt.Columns.Add ("Birdies");
            dt.Columns.Add ("Pars");
            dt.Columns.Add ("Bogeys");
            dt.Columns.Add ("Double Bogeys");
            dt.Columns.Add ("Others");

            foreach (CHole hole in course.holes)
            {
                AddHolesBreakdownDataRow (dt, hole.Number, GetParsString (hole), GetLengthString (hole),
                    (int) scores_Albatrosses [hole.Number - 1], (int) scores_Eagles [hole.Number - 1],
                    (int) scores_Birdies [hole.Number - 1], (int) scores_Pars [hole.Number - 1],
                    (int) scores_Bogeys [hole.Number - 1], (int) scores_Doubles [hole.Number - 1],
                    (int) scores_Others [hole.Number - 1]);
            }

            // The table sits at y 85, under the page-two heading at 60. CreateScoresGraph's image
            // offset assumes it takes about 15 units per hole.
            report.CreateTable (dt, dt.Rows.Count, dt.Columns.Count, 0, 85);
        }
        #endregion

        #region Row Additions
        /// <summary>
        /// A missing length is shown as "N/A".
        /// </summary>
        public void AddTeesDataRow (DataTable dt, string teeName, int par, int? length)
        {
            DataRow row = dt.NewRow ();
            row ["Name"] = teeName;
            row ["Par"] = par;
            row ["Length"] = (length != null) ? length.Value.ToString() : "N/A";
            dt.Rows.Add (row);
        }

        public void AddAvScoreDataRow (DataTable dt, int hole, string par, string length, double score, string si, int si_new)
        {
            DataRow row = dt.NewRow ();
            row ["Hole"] = hole;
            row ["Par"] = par;
            row ["Length"] = length;
            // The average is rounded to two decimals, so 4.333 becomes "4.33".
            row ["Average Score"] = score.ToString ("f2");
            row ["Stroke Index"] = si;
            row ["Stroke Index By Av. Score"] = si_new;
            dt.Rows.Add (row);

            
        }

        /// <summary>
        /// Zero counts are shown as "-" so empty categories stand out from real results.
        /// </summary>
        public void AddHolesBreakdownDataRow (DataTable dt, int hole, string par, string length, int albatross,
            int eagles, int birdies, int pars, int bogeys, int doubles, int others)
        {
            DataRow row = dt.NewRow ();
            row ["Hole"] = hole;
            row ["Par"] = par;
            row ["Length"] = length;
            row ["Albatrosses"] = (albatross > 0) ? albatross.ToString () : "-";
            row ["Eagles"] = (eagles > 0) ? eagles.ToString () : "-";
            row ["Birdies"] = (birdies > 0) ? birdies.ToString () : "-";
            row ["Pars"] = (pars > 0) ? pars.ToString () : "-";
            row ["Bogeys"] = (bogeys > 0) ? bogeys.ToString () : "-";
            row ["Double Bogeys"] = (doubles > 0) ? doubles.ToString () : "-";
            row ["Others"] = (others > 0) ? others.ToString () : "-";
            dt.Rows.Add (row);
        }
        #endregion

        #endregion
    }
}
