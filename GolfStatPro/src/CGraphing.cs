using System;
using System.Data;
using System.Drawing;
using ZedGraph;

namespace GolfStatPro
{
    /// <summary>
    /// CGraphing
    /// 
    /// Fetches the rows behind a statistic from the database and turns them into the
    /// CGraphData that the graph panes draw.
    /// </summary>
    public class CGraphing
    {
        /// <summary>
        /// The statistics that can be fetched. HOLESCORES reads GetScoresForHoles (one row per
        /// hole score); HANDICAP_CALC reads GetHandicapData (the rounds that count towards the
        /// handicap, oldest first).
        /// </summary>
        public enum GraphTypes { HOLESCORES, HANDICAP_CALC }

        // One label per COptions.ScoreType value, in the same order.
        private static readonly string[] ScoreTypeLabels =
            { "Albatross", "Eagle", "Birdie", "Par", "Bogey", "Double Bogey", "Other" };

        private Database db;
        private COptions options;

        public CGraphing(Database database, COptions opts)
        {
            db = database;
            options = opts;
        }

        /// =========================================
        /// Method: GetDataSetByStatType
        /// =========================================
        /// Runs the stored procedure behind the given statistic. -1 in an ID filter means any.
        /// HANDICAP_CALC only filters on the player and the dates.
        public DataSet GetDataSetByStatType(GraphTypes type, int playerID, int courseID, int teeID, int hole, int par,
            int teeOffClub, DateTime start, DateTime end)
        {
            DataSet data = null;

            switch (type)
            {
                case GraphTypes.HOLESCORES:
                {
                    object[] parameters = { playerID, courseID, teeID, hole, par, teeOffClub, start, end };
                    string[] parameterNames = { "@PlayerID", "@CourseID", "@TeeID", "@Hole", "@Par", "@TeeOffClub", "@Start", "@End" };
                    SqlDbType[] parameterTypes = { SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.Int,
                                                     SqlDbType.Int, SqlDbType.DateTime, SqlDbType.DateTime };
                    data = db.ExecuteStoredProc("GetScoresForHoles", parameters, parameterNames, parameterTypes);
                    break;
                }
                case GraphTypes.HANDICAP_CALC:
                {
                    object[] parameters = { playerID, start, end };
                    string[] parameterNames = { "@PlayerID", "@Start", "@End" };
                    SqlDbType[] parameterTypes = { SqlDbType.Int, SqlDbType.DateTime, SqlDbType.DateTime };
                    data = db.ExecuteStoredProc("GetHandicapData", parameters, parameterNames, parameterTypes);
                    break;
                }
            }
            return data;
        }

        /// =========================================
        /// Method: GetDataForGraph
        /// =========================================
        /// Fetches the rows for the statistic and builds the graph data from them. For
        /// HOLESCORES that is the count of each score type against par; with percentage set the
        /// counts become percentages of the holes played.
        public CGraphData GetDataForGraph(GraphTypes type, int playerID, int courseID, int teeID, int hole, int par,
            int teeOffClub, DateTime start, DateTime end, bool percentage)
        {
            CGraphData data = null;
            DataSet rows = GetDataSetByStatType(type, playerID, courseID, teeID, hole, par, teeOffClub, start, end);

            if (type == GraphTypes.HOLESCORES)
            {
                data = CountScoreTypes(rows);
                data.Title = "Individual Hole Scores";
                data.Percentage = percentage;
                int numHoles = rows.Tables[0].Rows.Count;
                if (percentage == true)
                {
                    // No holes leaves every value at zero rather than dividing by zero.
                    if (numHoles > 0)
                    {
                        for (int i = 0; i < data.values.Length; i++)
                            data.values[i] = data.values[i] * 100 / numHoles;
                    }
                    data.YAxisTitle = "% of Holes";
                }
            }
            return data;
        }

        /// =========================================
        /// Method: GetScoresForHolePar
        /// =========================================
        /// Counts each score type against par in GetScoresForHoles rows, for the reports' pie
        /// chart.
        /// <param name="holeRows">GetScoresForHoles rows: column 2 the score, 3 the par</param>
        /// <param name="name">the player or course the scores belong to</param>
        /// <param name="playerID">the player the scores belong to</param>
        public CGraphData GetScoresForHolePar(DataSet holeRows, string name, int playerID)
        {
            CGraphData data = CountScoreTypes(holeRows);
            data.Title = "Hole Scores - " + name;
            return data;
        }

        /// =========================================
        /// Method: GetRounds
        /// =========================================
        /// Builds one curve, named after the player, with a point per round played.
        /// <param name="roundRows">GetRoundsPlayedData rows, oldest first: column 2 the total score, 4 the start time</param>
        /// <param name="name">the player's name</param>
        /// <param name="playerID">the player the rounds belong to</param>
        /// <param name="useDates">true to plot against the date played, false against the round's number</param>
        /// <param name="start">the start of the X range</param>
        /// <param name="end">the end of the X range</param>
        public CGraphData GetRounds(DataSet roundRows, string name, int playerID, bool useDates, DateTime start, DateTime end)
        {
            CGraphData data = new CGraphData(0);
            int lowest = 0;
            int highest = 0;
            double runningTotal = 0;

            data.Title = "Rounds Played";
            data.XAxisTitle = "Round";
            data.YAxisTitle = "Score";
            data.UseDates = useDates;
            data.XScaleStart = start;
            data.XScaleEnd = end;

            for (int i = 0; i < roundRows.Tables[0].Rows.Count; i++)
            {
                DataRow row = roundRows.Tables[0].Rows[i];
                int score = Convert.ToInt32(row.ItemArray[2]);
                DateTime date = Convert.ToDateTime(row.ItemArray[4]);
                double x = (useDates == true) ? (double)new XDate(date) : (double)(i + 1);

                runningTotal += score;
                data.AddData(name, x, (double)score, (double)(i + 1), runningTotal, date);

                if (i == 0 || score < lowest)
                    lowest = score;
                if (i == 0 || score > highest)
                    highest = score;
            }

            // The Y range runs from the ten below the lowest score to the ten above the highest,
            // e.g. scores 72 to 95 give 70 to 100.
            data.YScaleStart = lowest - lowest % 10;
            data.YScaleEnd = highest - highest % 10 + 10;
            return data;
        }

        /// <summary>
        /// Counts the GetScoresForHoles rows by score against par into one item per
        /// COptions.ScoreType, each in its colour from the options.
        /// </summary>
        private CGraphData CountScoreTypes(DataSet holeRows)
        {
            int numTypes = ScoreTypeLabels.Length;
            CGraphData data = new CGraphData(numTypes);
            Color[] typeColours = { options.AlbatrossColour, options.EagleColour, options.BirdieColour, options.ParColour,
                                      options.BogeyColour, options.DoubleBogeyColour, options.OtherColour };

            for (int i = 0; i < numTypes; i++)
            {
                data.labels[i] = ScoreTypeLabels[i];
                data.colours[i] = typeColours[i];
            }

            foreach (DataRow row in holeRows.Tables[0].Rows)
            {
                int diff = Convert.ToInt32(row.ItemArray[2]) - Convert.ToInt32(row.ItemArray[3]);
                // As in the reports' tables, only -3 to +2 have a type of their own; anything
                // else, such as +3 or -4, is Other.
                COptions.ScoreType scoreType;
                switch (diff)
                {
                    case -3: scoreType = COptions.ScoreType.ALBATROSS; break;
                    case -2: scoreType = COptions.ScoreType.EAGLE; break;
                    case -1: scoreType = COptions.ScoreType.BIRDIE; break;
                    case 0: scoreType = COptions.ScoreType.PAR; break;
                    case 1: scoreType = COptions.ScoreType.BOGEY; break;
                    case 2: scoreType = COptions.ScoreType.DOUBLEBOGEY; break;
                    default: scoreType = COptions.ScoreType.OTHER; break;
                }
                data.values[(int)scoreType]++;
            }

            data.XAxisTitle = "Score";
            data.YAxisTitle = "Number of Holes";
            return data;
        }
    }
}
