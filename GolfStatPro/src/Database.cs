/*
 * Maps the application's objects to and from Firebird tables (options, players, courses with their
 * tees, holes and per-hole tee data, and rounds with their hole scores). Every public method opens
 * its own connection, runs its SQL in one transaction and commits before the connection is
 * disposed. The private helpers turn positional values into @p0, @p1, ... parameters and convert
 * between .NET types and stored values. The private overloads of GetPlayer and GetCourse take a
 * caller's transaction, so GetRound can build a round, its player and its whole course from a
 * single transaction. Update methods insert objects whose ID is -1, write the ID from RETURNING
 * back into the object, and update everything else in place.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace GolfStatPro
{
    /// <summary>
    /// Reads and writes the program's Firebird database, the file named by
    /// DatabaseInitialisation.GetDatabaseFilename, through the embedded engine. Every public
    /// member opens its own connection and transaction, so nothing stays open between calls.
    /// Flags are stored as 0/1, colours as ARGB numbers, lists of club IDs as "1,2,20".
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Built once in the constructor and reused by every Open call.
        /// </summary>
        private string connectionString;

        public Database()
        {
            // The embedded server type runs the engine in this process through the named client
            // library, so no separate server has to be running.
            FbConnectionStringBuilder builder = new FbConnectionStringBuilder();
            builder.ServerType = FbServerType.Embedded;
            builder.ClientLibrary = "libfbclient.so.2";
            builder.Database = DatabaseInitialisation.GetDatabaseFilename();
            builder.UserID = "SYSDBA";
            builder.Charset = "UTF8";
            // A pooled connection would outlive a database file that is deleted and copied again
            builder.Pooling = false;
            // The builder turns these settings into the text FbConnection expects.
            connectionString = builder.ToString();
        }

        #region Helpers

        /// <summary>
        /// Returns an open connection. The caller owns it and must dispose it, which every caller
        /// here does with a using block.
        /// </summary>
        private FbConnection Open()
        {
            FbConnection connection = new FbConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static FbCommand CreateCommand(FbTransaction transaction, string sql, object[] values)
        {
            FbCommand command = new FbCommand(sql, transaction.Connection, transaction);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        // Runs a query whose values are given as @p0, @p1, ...
        private static DataTable Query(FbTransaction transaction, string sql, params object[] values)
        {
            // The table is filled completely before this returns, so callers can commit and still
            // read the rows afterwards.
            DataTable table = new DataTable();
            using (FbCommand command = CreateCommand(transaction, sql, values))
            {
                // The adapter opens nothing itself; it runs on the transaction's connection, which
                // is already open.
                new FbDataAdapter(command).Fill(table);
            }
            return table;
        }

        // Runs a statement; returns the first value it gives back (an INSERT ... RETURNING's ID)
        private static object Execute(FbTransaction transaction, string sql, params object[] values)
        {
            using (FbCommand command = CreateCommand(transaction, sql, values))
            {
                // ExecuteScalar gives the first column of the first row, which is the new ID for
                // INSERT ... RETURNING and null for a plain UPDATE or DELETE.
                return command.ExecuteScalar();
            }
        }

        // Runs one statement in a transaction of its own
        private void Execute(string sql, params object[] values)
        {
            using (FbConnection connection = Open())
            {
                // If Execute throws, Commit is skipped and the transaction is never committed
                // before the connection is disposed.
                FbTransaction transaction = connection.BeginTransaction();
                Execute(transaction, sql, values);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Flags are stored as 1 for true and 0 for false.
        /// </summary>
        private static short Flag(bool value)
        {
            return (short)(value ? 1 : 0);
        }

        /// <summary>
        /// Keeps "not recorded" as null so CreateCommand writes NULL; this is how a hole score's
        /// FairwayDrive can be left unset.
        /// </summary>
        private static object Flag(bool? value)
        {
            if (value == null)
                return null;
            return Flag(value.Value);
        }

        /// <summary>
        /// Convert.ToInt32 accepts whatever numeric type the provider returns, such as the result
        /// of a SUM, not only an int.
        /// </summary>
        private static int? NullableInt(object value)
        {
            if (value == DBNull.Value)
                return null;
            return Convert.ToInt32(value);
        }

        private static double? NullableDouble(object value)
        {
            if (value == DBNull.Value)
                return null;
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// A direct cast, so a non-string column value would throw rather than be converted.
        /// </summary>
        private static string NullableString(object value)
        {
            if (value == DBNull.Value)
                return null;
            return (string)value;
        }

        /// <summary>
        /// Joins club IDs with commas: the list 1, 2, 20 becomes "1,2,20". A null list stays null
        /// and is stored as NULL. Every element must be a boxed int, or the foreach cast throws.
        /// </summary>
        private static string ClubsToString(ArrayList clubs)
        {
            if (clubs == null)
                return null;
            // Starting empty and adding a comma only once text is non-empty avoids a leading or
            // trailing comma.
            string text = String.Empty;
            foreach (int club in clubs)
            {
                if (text.Length > 0)
                    text += ",";
                text += club.ToString();
            }
            return text;
        }

        /// <summary>
        /// Reverses ClubsToString and never returns null. A NULL column gives an empty list, and
        /// "1,2,20" gives 1, 2, 20.
        /// </summary>
        private static ArrayList StringToClubs(object value)
        {
            ArrayList clubs = new ArrayList();
            if (value != DBNull.Value)
            {
                // RemoveEmptyEntries skips empty pieces, so "1,,2" gives 1 and 2, and an empty
                // string gives no clubs. A piece that is not a whole number makes Convert.ToInt32
                // throw FormatException.
                foreach (string club in ((string)value).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    clubs.Add(Convert.ToInt32(club));
                }
            }
            return clubs;
        }

        /// <summary>
        /// Only Int and DateTime have their own Firebird types here; every other SqlDbType is sent
        /// as VarChar.
        /// </summary>
        private static FbDbType ConvertType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Int:
                    return FbDbType.Integer;
                case SqlDbType.DateTime:
                    return FbDbType.TimeStamp;
                default:
                    return FbDbType.VarChar;
            }
        }

        #endregion

        /// <summary>
        /// Reads a flag stored as a number
        /// </summary>
        public static bool ConvertBool(object value)
        {
            // Any non-zero number reads as true. A DBNull value throws InvalidCastException, which
            // is why GetRound checks for DBNull before reading nullable flags.
            return Convert.ToInt32(value) != 0;
        }

        /// <summary>
        /// Runs a selectable stored procedure with its parameters in order; Tables[0] holds the
        /// rows it returns
        /// </summary>
        public DataSet ExecuteStoredProc(string procName, object[] values, string[] names, SqlDbType[] types)
        {
            // Fill creates the DataSet's tables, so Tables[0] exists after the call.
            DataSet data = new DataSet();
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // The names are used twice: as placeholders in the argument list and as parameter
                // names. With names "@a" and "@b" the text is SELECT * FROM proc(@a, @b). values,
                // names and types are read by the same index, so all three must be at least as
                // long as names.
                string sql = "SELECT * FROM " + procName + "(" + String.Join(", ", names) + ")";
                using (FbCommand command = new FbCommand(sql, connection, transaction))
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        // ConvertType picks the Firebird type, and a null value is sent as
                        // DBNull.Value, as in CreateCommand.
                        command.Parameters.Add(names[i], ConvertType(types[i])).Value = values[i] ?? DBNull.Value;
                    }
                    new FbDataAdapter(command).Fill(data);
                }
                transaction.Commit();
            }
            return data;
        }

        #region Options and application

        public void GetOptions(COptions options)
        {
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // Reads only the first row; if OPTIONS has no rows, indexing Rows[0] throws.
                DataRow row = Query(transaction, "SELECT * FROM OPTIONS").Rows[0];
                // Committing here is fine because the row has already been copied into the
                // DataTable; the assignments below only read memory.
                transaction.Commit();

                // Gives an empty list rather than null when no default clubs are stored.
                options.Defaults_ClubsInBag = StringToClubs(row["DEFAULTS_CLUBSINBAG"]);
                options.Defaults_FairwayDrive = ConvertBool(row["DEFAULTS_FAIRWAYDRIVE"]);
                options.Defaults_SandShots = ConvertBool(row["DEFAULTS_SANDSHOTS"]);
                options.Defaults_RoughShots = ConvertBool(row["DEFAULTS_ROUGHSHOTS"]);
                options.Defaults_Drops = ConvertBool(row["DEFAULTS_DROPS"]);
                options.Defaults_Putts = ConvertBool(row["DEFAULTS_PUTTS"]);
                options.Defaults_TeeOffClub = ConvertBool(row["DEFAULTS_TEEOFFCLUB"]);
                options.Defaults_CountToHandicap = ConvertBool(row["DEFAULTS_COUNTTOHANDICAP"]);
                // The stored number is cast straight to the enum with no range check, so any value
                // outside English (1) and US (2) is kept as it is.
                options.HandicapSystem = (Constants.HandicapType)Convert.ToInt32(row["HANDICAPSYSTEM"]);
                // FromArgb(int) reverses the ToArgb used in UpdateOptions, so alpha and RGB come
                // back exactly as saved.
                options.AlbatrossColour = Color.FromArgb(Convert.ToInt32(row["ALBATROSSCOLOUR"]));
                options.EagleColour = Color.FromArgb(Convert.ToInt32(row["EAGLECOLOUR"]));
                options.BirdieColour = Color.FromArgb(Convert.ToInt32(row["BIRDIECOLOUR"]));
                options.ParColour = Color.FromArgb(Convert.ToInt32(row["PARCOLOUR"]));
                options.BogeyColour = Color.FromArgb(Convert.ToInt32(row["BOGEYCOLOUR"]));
                options.DoubleBogeyColour = Color.FromArgb(Convert.ToInt32(row["DOUBLEBOGEYCOLOUR"]));
                options.OtherColour = Color.FromArgb(Convert.ToInt32(row["OTHERCOLOUR"]));
            }
        }

        public void UpdateOptions(COptions options)
        {
            // There is no WHERE clause, so every row of OPTIONS is set. The sixteen values below
            // fill @p0 to @p15 in the order the columns are named.
            Execute("UPDATE OPTIONS SET DEFAULTS_CLUBSINBAG = @p0, DEFAULTS_FAIRWAYDRIVE = @p1, " +
                "DEFAULTS_SANDSHOTS = @p2, DEFAULTS_ROUGHSHOTS = @p3, DEFAULTS_DROPS = @p4, " +
                "DEFAULTS_PUTTS = @p5, DEFAULTS_TEEOFFCLUB = @p6, DEFAULTS_COUNTTOHANDICAP = @p7, " +
                "HANDICAPSYSTEM = @p8, ALBATROSSCOLOUR = @p9, EAGLECOLOUR = @p10, BIRDIECOLOUR = @p11, " +
                "PARCOLOUR = @p12, BOGEYCOLOUR = @p13, DOUBLEBOGEYCOLOUR = @p14, OTHERCOLOUR = @p15",
                ClubsToString(options.Defaults_ClubsInBag), Flag(options.Defaults_FairwayDrive),
                Flag(options.Defaults_SandShots), Flag(options.Defaults_RoughShots),
                Flag(options.Defaults_Drops), Flag(options.Defaults_Putts),
                Flag(options.Defaults_TeeOffClub), Flag(options.Defaults_CountToHandicap),
                (int)options.HandicapSystem, options.AlbatrossColour.ToArgb(),
                options.EagleColour.ToArgb(), options.BirdieColour.ToArgb(),
                options.ParColour.ToArgb(), options.BogeyColour.ToArgb(),
                options.DoubleBogeyColour.ToArgb(), options.OtherColour.ToArgb());
        }

        public CApplication GetApplication()
        {
            CApplication app = new CApplication();
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // ExecuteScalar takes the version from the first row.
                app.DatabaseVersion = Convert.ToInt32(Execute(transaction, "SELECT DATABASEVERSION FROM APPLICATION"));
                transaction.Commit();
            }
            return app;
        }

        public void UpdateApplication(CApplication app)
        {
            // There is no WHERE clause, so the version is written to every APPLICATION row.
            Execute("UPDATE APPLICATION SET DATABASEVERSION = @p0", app.DatabaseVersion);
        }

        /// <summary>
        /// Runs one statement of an upgrade script (such as re-creating a stored procedure)
        /// </summary>
        public void UpgradeDB(string sql)
        {
            // Runs the text as given, with no parameters, in a transaction of its own. A failing
            // statement throws and commits nothing.
            Execute(sql);
        }

        #endregion

        #region Lists of names

        /// <summary>
        /// Every player as "Forename Surname" with the player's ID
        /// </summary>
        public ArrayList GetExistingPlayers()
        {
            // Firebird's || joins forename, a space and surname. If either part is NULL the joined
            // value is NULL, which GetList shows as an empty string.
            return GetList("SELECT PLAYERID, FORENAME || ' ' || SURNAME FROM PLAYERS ORDER BY SURNAME, FORENAME");
        }

        /// <summary>
        /// Every course by name with the course's ID
        /// </summary>
        public ArrayList GetExistingCourses()
        {
            return GetList("SELECT COURSEID, NAME FROM COURSES ORDER BY NAME");
        }

        /// <summary>
        /// Every round, oldest first, as its date and time, course and player with the round's ID
        /// </summary>
        public ArrayList GetExistingRounds()
        {
            ArrayList rounds = new ArrayList();
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // The inner joins leave out any round whose course or player row cannot be found.
                // R.ROUNDID breaks ties between rounds with the same start time, so the order is
                // stable.
                DataTable table = Query(transaction, "SELECT R.ROUNDID, R.STARTTIME, C.NAME, P.FORENAME, P.SURNAME " +
                    "FROM ROUNDS R JOIN COURSES C ON C.COURSEID = R.COURSEID JOIN PLAYERS P ON P.PLAYERID = R.PLAYERID " +
                    "ORDER BY R.STARTTIME, R.ROUNDID");
                transaction.Commit();
                foreach (DataRow row in table.Rows)
                {
                    CStringIDPair pair = new CStringIDPair();
                    pair.mID = Convert.ToInt32(row[0]);
                    // The text is the start time as two-digit day, abbreviated month, four-digit
                    // year and 24-hour time, then the course name, a dash and the player's full
                    // name. The month abbreviation follows the current culture.
                    pair.mString = ((DateTime)row[1]).ToString("dd MMM yyyy HH:mm") + " " + row[2] + " - " +
                        row[3] + " " + row[4];
                    rounds.Add(pair);
                }
            }
            return rounds;
        }

        // Reads rows of (ID, text) into CStringIDPairs
        private ArrayList GetList(string sql)
        {
            // Expects the ID in column 0 and the display text in column 1; GetExistingPlayers and
            // GetExistingCourses both select in that order.
            ArrayList list = new ArrayList();
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                DataTable table = Query(transaction, sql);
                transaction.Commit();
                foreach (DataRow row in table.Rows)
                {
                    CStringIDPair pair = new CStringIDPair();
                    pair.mID = Convert.ToInt32(row[0]);
                    // ToString turns a NULL text into an empty string instead of throwing.
                    pair.mString = row[1].ToString();
                    list.Add(pair);
                }
            }
            return list;
        }

        #endregion

        #region Players

        /// <summary>
        /// The player, or null when there is none with that ID
        /// </summary>
        public CPlayer GetPlayer(int playerID)
        {
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // Delegates to the transaction-taking overload, which GetRound also uses inside
                // its own transaction.
                CPlayer player = GetPlayer(transaction, playerID);
                transaction.Commit();
                return player;
            }
        }

        /// <summary>
        /// Works inside the caller's transaction and does not commit it.
        /// </summary>
        private static CPlayer GetPlayer(FbTransaction transaction, int playerID)
        {
            DataTable table = Query(transaction, "SELECT * FROM PLAYERS WHERE PLAYERID = @p0", playerID);
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            CPlayer player = new CPlayer();
            // Uses the requested ID rather than reading it back from the row.
            player.PlayerID = playerID;
            player.Forename = NullableString(row["FORENAME"]);
            player.Surname = NullableString(row["SURNAME"]);
            player.Address = NullableString(row["ADDRESS"]);
            player.PhoneNo = NullableString(row["PHONENO"]);
            player.MobileNo = NullableString(row["MOBILENO"]);
            // A NULL handicap stays null rather than becoming 0.
            player.Handicap = NullableDouble(row["HANDICAP"]);
            player.PicturePath = NullableString(row["PICTUREPATH"]);
            return player;
        }

        /// <summary>
        /// Inserts a player whose ID is -1, writing the new ID back, or updates a stored one
        /// </summary>
        public void UpdatePlayer(CPlayer player)
        {
            // PlayerID is placed last so it becomes @p7, the WHERE parameter of the UPDATE.
            object[] values = { player.Forename, player.Surname, player.Address, player.PhoneNo,
                                  player.MobileNo, player.Handicap, player.PicturePath, player.PlayerID };
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                if (player.PlayerID == -1)
                {
                    // The INSERT names only @p0 to @p6, so the trailing PlayerID (-1) is dropped
                    // and the command carries only the parameters its text uses.
                    Array.Resize(ref values, 7);
                    // RETURNING makes ExecuteScalar yield the generated ID, which replaces -1 so a
                    // later call updates instead of inserting again.
                    player.PlayerID = Convert.ToInt32(Execute(transaction, "INSERT INTO PLAYERS (FORENAME, SURNAME, " +
                        "ADDRESS, PHONENO, MOBILENO, HANDICAP, PICTUREPATH) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) " +
                        "RETURNING PLAYERID", values));
                }
                else
                {
                    Execute(transaction, "UPDATE PLAYERS SET FORENAME = @p0, SURNAME = @p1, ADDRESS = @p2, PHONENO = @p3, " +
                        "MOBILENO = @p4, HANDICAP = @p5, PICTUREPATH = @p6 WHERE PLAYERID = @p7", values);
                }
                transaction.Commit();
            }
        }

        #endregion

        #region Courses

        /// <summary>
        /// The course with its tees (in the order added, Par and Length summed over the holes)
        /// and its holes in order, each with its CHoleTees in the order of the tees; null when
        /// there is no course with that ID
        /// </summary>
        public CCourse GetCourse(int courseID)
        {
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // Delegates to the transaction-taking overload so tees, holes and hole tees are
                // read in one consistent transaction.
                CCourse course = GetCourse(transaction, courseID);
                transaction.Commit();
                return course;
            }
        }

        /// <summary>
        /// Builds the course in three steps: tees, then holes, then hole tees. Each hole tee is
        /// linked to objects from the first two steps through the two hashtables. Does not commit
        /// the caller's transaction.
        /// </summary>
        private static CCourse GetCourse(FbTransaction transaction, int courseID)
        {
            DataTable table = Query(transaction, "SELECT * FROM COURSES WHERE COURSEID = @p0", courseID);
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            CCourse course = new CCourse();
            course.CourseID = courseID;
            course.Name = NullableString(row["NAME"]);
            course.Address = NullableString(row["ADDRESS"]);
            course.PhoneNo = NullableString(row["PHONENO"]);
            course.NumHoles = Convert.ToInt32(row["NUMHOLES"]);

            // Maps TEEID to CTee so each CHoleTee below shares the same CTee object that is in
            // course.tees.
            Hashtable tees = new Hashtable();
            // The two subqueries total PAR and LENGTH over the tee's HOLETEES rows. A tee with no
            // rows gets NULL for both.
            table = Query(transaction, "SELECT T.*, (SELECT SUM(PAR) FROM HOLETEES HT WHERE HT.TEEID = T.TEEID) AS PAR, " +
                "(SELECT SUM(LENGTH) FROM HOLETEES HT WHERE HT.TEEID = T.TEEID) AS LENGTH " +
                "FROM TEES T WHERE T.COURSEID = @p0 ORDER BY T.TEEID", courseID);
            foreach (DataRow teeRow in table.Rows)
            {
                CTee tee = new CTee();
                tee.TeeID = Convert.ToInt32(teeRow["TEEID"]);
                tee.Name = NullableString(teeRow["NAME"]);
                tee.TeeColour = Color.FromArgb(Convert.ToInt32(teeRow["TEECOLOUR"]));
                tee.StandardScratchScore = NullableInt(teeRow["SSS"]);
                tee.CourseRating = NullableDouble(teeRow["COURSERATING"]);
                tee.SlopeRating = NullableInt(teeRow["SLOPERATING"]);
                // A NULL sum becomes a Par of 0, while Length is left null.
                tee.Par = NullableInt(teeRow["PAR"]) ?? 0;
                tee.Length = NullableInt(teeRow["LENGTH"]);
                course.tees.Add(tee);
                tees[tee.TeeID] = tee;
            }

            // Maps HOLEID to CHole so each hole-tee row can be added to its hole.
            Hashtable holes = new Hashtable();
            table = Query(transaction, "SELECT HOLEID, NUMBER FROM HOLES WHERE COURSEID = @p0 ORDER BY NUMBER", courseID);
            foreach (DataRow holeRow in table.Rows)
            {
                CHole hole = new CHole();
                hole.HoleID = Convert.ToInt32(holeRow["HOLEID"]);
                hole.Number = Convert.ToInt32(holeRow["NUMBER"]);
                course.holes.Add(hole);
                holes[hole.HoleID] = hole;
            }

            // Sorted by hole number, then tee ID. Each hole's HoleTees therefore follow TEEID
            // order, the same order as course.tees, which lets UpdateCourse match them by index.
            table = Query(transaction, "SELECT HT.* FROM HOLETEES HT JOIN HOLES H ON H.HOLEID = HT.HOLEID " +
                "WHERE H.COURSEID = @p0 ORDER BY H.NUMBER, HT.TEEID", courseID);
            foreach (DataRow holeTeeRow in table.Rows)
            {
                CHoleTee holeTee = new CHoleTee();
                holeTee.HoleTeeID = Convert.ToInt32(holeTeeRow["HOLETEEID"]);
                holeTee.Par = Convert.ToInt32(holeTeeRow["PAR"]);
                holeTee.Length = NullableInt(holeTeeRow["LENGTH"]);
                holeTee.StrokeIndex = NullableInt(holeTeeRow["STROKEINDEX"]);
                // If a row's tee is missing from the hashtable, the indexer returns null and Tee
                // is left null.
                holeTee.Tee = (CTee)tees[Convert.ToInt32(holeTeeRow["TEEID"])];
                ((CHole)holes[Convert.ToInt32(holeTeeRow["HOLEID"])]).HoleTees.Add(holeTee);
            }
            return course;
        }

        /// <summary>
        /// Stores the course, its tees, its holes (numbered by their place in holes) and each
        /// hole's CHoleTees (the tee of each is the course's tee at the same place); what has
        /// ID -1 is inserted and its new ID written back
        /// </summary>
        public void UpdateCourse(CCourse course)
        {
            // The course, tees, holes and hole tees are all written in one transaction and
            // committed together at the end.
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // The course row is written first so a new CourseID exists before the tees that
                // reference it are inserted.
                if (course.CourseID == -1)
                {
                    course.CourseID = Convert.ToInt32(Execute(transaction, "INSERT INTO COURSES (NAME, ADDRESS, PHONENO, " +
                        "NUMHOLES) VALUES (@p0, @p1, @p2, @p3) RETURNING COURSEID",
                        course.Name, course.Address, course.PhoneNo, course.NumHoles));
                }
                else
                {
                    Execute(transaction, "UPDATE COURSES SET NAME = @p0, ADDRESS = @p1, PHONENO = @p2, NUMHOLES = @p3 " +
                        "WHERE COURSEID = @p4", course.Name, course.Address, course.PhoneNo, course.NumHoles, course.CourseID);
                }

                // Tees are stored before holes so every new TeeID is known before any HOLETEES row
                // refers to it.
                foreach (CTee tee in course.tees)
                {
                    // TeeID is last so it becomes @p6, the WHERE parameter of the UPDATE. The
                    // INSERT below passes only the first six values.
                    object[] values = { tee.Name, tee.TeeColour.ToArgb(), tee.StandardScratchScore, tee.CourseRating,
                                          tee.SlopeRating, course.CourseID, tee.TeeID };
                    if (tee.TeeID == -1)
                    {
                        tee.TeeID = Convert.ToInt32(Execute(transaction, "INSERT INTO TEES (NAME, TEECOLOUR, SSS, " +
                            "COURSERATING, SLOPERATING, COURSEID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5) RETURNING TEEID",
                            values[0], values[1], values[2], values[3], values[4], values[5]));
                    }
                    else
                    {
                        Execute(transaction, "UPDATE TEES SET NAME = @p0, TEECOLOUR = @p1, SSS = @p2, COURSERATING = @p3, " +
                            "SLOPERATING = @p4, COURSEID = @p5 WHERE TEEID = @p6", values);
                    }
                }

                // Holes are renumbered from their place in the list. If the second of three holes
                // was removed, the old third hole is saved as NUMBER 2.
                for (int h = 0; h < course.holes.Count; h++)
                {
                    CHole hole = (CHole)course.holes[h];
                    if (hole.HoleID == -1)
                    {
                        hole.HoleID = Convert.ToInt32(Execute(transaction, "INSERT INTO HOLES (COURSEID, NUMBER) " +
                            "VALUES (@p0, @p1) RETURNING HOLEID", course.CourseID, h + 1));
                    }
                    else
                    {
                        Execute(transaction, "UPDATE HOLES SET NUMBER = @p0 WHERE HOLEID = @p1", h + 1, hole.HoleID);
                    }

                    // a CHoleTee for each of the course's tees, at the same place
                    for (int t = 0; t < course.tees.Count; t++)
                    {
                        // Each hole must have at least as many HoleTees as the course has tees, or
                        // the indexer throws ArgumentOutOfRangeException. With two tees,
                        // HoleTees[0] and HoleTees[1] are saved against tees[0] and tees[1].
                        CHoleTee holeTee = (CHoleTee)hole.HoleTees[t];
                        // The tee ID comes from course.tees, not from holeTee.Tee, so the link
                        // always follows the tee at the same place, including one that was just
                        // inserted.
                        int teeID = ((CTee)course.tees[t]).TeeID;
                        if (holeTee.HoleTeeID == -1)
                        {
                            holeTee.HoleTeeID = Convert.ToInt32(Execute(transaction, "INSERT INTO HOLETEES (HOLEID, TEEID, " +
                                "PAR, LENGTH, STROKEINDEX) VALUES (@p0, @p1, @p2, @p3, @p4) RETURNING HOLETEEID",
                                hole.HoleID, teeID, holeTee.Par, holeTee.Length, holeTee.StrokeIndex));
                        }
                        else
                        {
                            // HOLEID and TEEID are rewritten on update as well, so a hole tee
                            // follows any change in which tee sits at its index.
                            Execute(transaction, "UPDATE HOLETEES SET HOLEID = @p0, TEEID = @p1, PAR = @p2, LENGTH = @p3, " +
                                "STROKEINDEX = @p4 WHERE HOLETEEID = @p5",
                                hole.HoleID, teeID, holeTee.Par, holeTee.Length, holeTee.StrokeIndex, holeTee.HoleTeeID);
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes the course with its tees, holes and the rounds played on it
        /// </summary>
        public void DeleteCourse(int courseID)
        {
            Execute("DELETE FROM COURSES WHERE COURSEID = @p0", courseID);
        }

        /// <summary>
        /// Deletes the hole with its tee data and the hole scores on it
        /// </summary>
        public void DeleteHole(int holeID)
        {
            Execute("DELETE FROM HOLES WHERE HOLEID = @p0", holeID);
        }

        /// <summary>
        /// Deletes the tee with its hole data and the rounds played from it
        /// </summary>
        public void DeleteTee(int teeID)
        {
            Execute("DELETE FROM TEES WHERE TEEID = @p0", teeID);
        }

        /// <summary>
        /// Removes only ROUNDS rows for the course; the course itself stays.
        /// </summary>
        public void DeleteRoundsPlayedOnCourse(int courseID)
        {
            Execute("DELETE FROM ROUNDS WHERE COURSEID = @p0", courseID);
        }

        /// <summary>
        /// Removes only ROUNDS rows for the tee; the tee itself stays.
        /// </summary>
        public void DeleteRoundsPlayedOnTee(int teeID)
        {
            Execute("DELETE FROM ROUNDS WHERE TEEID = @p0", teeID);
        }

        #endregion

        #region Rounds

        /// <summary>
        /// The round with its player, its whole course, its tee (out of Course.tees) and its hole
        /// scores in hole order (each Hole out of Course.holes); null when there is none
        /// </summary>
        public CRound GetRound(int roundID)
        {
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // All reads for the round, its player, its course and its scores happen in this
                // one transaction.
                DataTable table = Query(transaction, "SELECT * FROM ROUNDS WHERE ROUNDID = @p0", roundID);
                if (table.Rows.Count == 0)
                    return null;
                DataRow row = table.Rows[0];
                CRound round = new CRound();
                round.RoundID = roundID;
                // The transaction-taking overloads are used so the player and course are read
                // without opening new connections.
                round.Player = GetPlayer(transaction, Convert.ToInt32(row["PLAYERID"]));
                round.Course = GetCourse(transaction, Convert.ToInt32(row["COURSEID"]));
                int teeID = Convert.ToInt32(row["TEEID"]);
                // Picks the tee object out of Course.tees, so round.Tee and the course's tee are
                // the same instance. If no TeeID matches, Tee is left unset.
                foreach (CTee tee in round.Course.tees)
                {
                    if (tee.TeeID == teeID)
                        round.Tee = tee;
                }
                round.StartTime = (DateTime)row["STARTTIME"];
                // Only a stored end time is copied; otherwise EndTime keeps the value a new CRound
                // starts with.
                if (row["ENDTIME"] != DBNull.Value)
                    round.EndTime = (DateTime)row["ENDTIME"];
                // A NULL count means the whole course was played: with NumHoles 18 and HOLESPLAYED
                // NULL, HolesPlayed is 18.
                round.HolesPlayed = NullableInt(row["HOLESPLAYED"]) ?? round.Course.NumHoles;
                round.TotalScore = Convert.ToInt32(row["TOTALSCORE"]);
                round.NetScore = NullableInt(row["NETSCORE"]);
                round.OldHandicap = NullableDouble(row["OLDHANDICAP"]);
                round.NewHandicap = NullableDouble(row["NEWHANDICAP"]);
                round.FairwayDrive = ConvertBool(row["FAIRWAYDRIVE"]);
                round.TeeOffClub = ConvertBool(row["TEEOFFCLUB"]);
                round.SandShots = ConvertBool(row["SANDSHOTS"]);
                round.RoughShots = ConvertBool(row["ROUGHSHOTS"]);
                round.Drops = ConvertBool(row["DROPS"]);
                round.Putts = ConvertBool(row["PUTTS"]);
                round.CountToHandicap = ConvertBool(row["COUNTTOHANDICAP"]);
                round.Notes = NullableString(row["NOTES"]);
                // Always a list, empty when BAGCLUBS is NULL.
                round.BagClubs = StringToClubs(row["BAGCLUBS"]);

                // Ordered by hole number, so round.holes follows the course's hole order.
                table = Query(transaction, "SELECT HS.* FROM HOLESCORES HS JOIN HOLES H ON H.HOLEID = HS.HOLEID " +
                    "WHERE HS.ROUNDID = @p0 ORDER BY H.NUMBER", roundID);
                // Committing before the loop is fine because the scores are already in the
                // DataTable.
                transaction.Commit();
                foreach (DataRow scoreRow in table.Rows)
                {
                    CHoleScore holeScore = new CHoleScore();
                    holeScore.HoleScoreID = Convert.ToInt32(scoreRow["HOLESCOREID"]);
                    holeScore.Score = Convert.ToInt32(scoreRow["SCORE"]);
                    holeScore.NetScore = NullableInt(scoreRow["NETSCORE"]);
                    holeScore.Putts = NullableInt(scoreRow["PUTTS"]);
                    // Checked for DBNull first because ConvertBool throws on DBNull; an unrecorded
                    // drive leaves FairwayDrive at its default.
                    if (scoreRow["FAIRWAYDRIVE"] != DBNull.Value)
                        holeScore.FairwayDrive = ConvertBool(scoreRow["FAIRWAYDRIVE"]);
                    holeScore.BunkerShots = NullableInt(scoreRow["BUNKERSHOTS"]);
                    holeScore.RoughShots = NullableInt(scoreRow["ROUGHSHOTS"]);
                    holeScore.Drops = NullableInt(scoreRow["DROPS"]);
                    holeScore.TeeOffClub = NullableInt(scoreRow["TEEOFFCLUB"]);
                    int holeID = Convert.ToInt32(scoreRow["HOLEID"]);
                    // Links each score to the CHole object in round.Course.holes, not a copy. If
                    // no HoleID matches, Hole is left unset.
                    foreach (CHole hole in round.Course.holes)
                    {
                        if (hole.HoleID == holeID)
                            holeScore.Hole = hole;
                    }
                    round.holes.Add(holeScore);
                }
                return round;
            }
        }

        /// <summary>
        /// Stores the round and its hole scores; what has ID -1 is inserted and its new ID
        /// written back
        /// </summary>
        public void UpdateRound(CRound round)
        {
            // The round and all its hole scores are saved in one transaction.
            using (FbConnection connection = Open())
            {
                FbTransaction transaction = connection.BeginTransaction();
                // Player, Course and Tee are read directly, so all three must be set. RoundID is
                // last so it becomes @p19, the WHERE parameter of the UPDATE.
                object[] values = { round.Player.PlayerID, round.Course.CourseID, round.Tee.TeeID, round.StartTime,
                                      round.EndTime, round.HolesPlayed, round.TotalScore, round.NetScore,
                                      round.OldHandicap, round.NewHandicap, Flag(round.FairwayDrive),
                                      Flag(round.TeeOffClub), Flag(round.SandShots), Flag(round.RoughShots),
                                      Flag(round.Drops), Flag(round.Putts), Flag(round.CountToHandicap), round.Notes,
                                      ClubsToString(round.BagClubs), round.RoundID };
                // The round row is written before its scores so a new RoundID is known for the
                // HOLESCORES rows.
                if (round.RoundID == -1)
                {
                    // The INSERT names only @p0 to @p18, so the trailing RoundID (-1) is dropped.
                    Array.Resize(ref values, 19);
                    round.RoundID = Convert.ToInt32(Execute(transaction, "INSERT INTO ROUNDS (PLAYERID, COURSEID, TEEID, " +
                        "STARTTIME, ENDTIME, HOLESPLAYED, TOTALSCORE, NETSCORE, OLDHANDICAP, NEWHANDICAP, FAIRWAYDRIVE, " +
                        "TEEOFFCLUB, SANDSHOTS, ROUGHSHOTS, DROPS, PUTTS, COUNTTOHANDICAP, NOTES, BAGCLUBS) VALUES (@p0, " +
                        "@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, " +
                        "@p18) RETURNING ROUNDID", values));
                }
                else
                {
                    Execute(transaction, "UPDATE ROUNDS SET PLAYERID = @p0, COURSEID = @p1, TEEID = @p2, STARTTIME = @p3, " +
                        "ENDTIME = @p4, HOLESPLAYED = @p5, TOTALSCORE = @p6, NETSCORE = @p7, OLDHANDICAP = @p8, " +
                        "NEWHANDICAP = @p9, FAIRWAYDRIVE = @p10, TEEOFFCLUB = @p11, SANDSHOTS = @p12, ROUGHSHOTS = @p13, " +
                        "DROPS = @p14, PUTTS = @p15, COUNTTOHANDICAP = @p16, NOTES = @p17, BAGCLUBS = @p18 " +
                        "WHERE ROUNDID = @p19", values);
                }

                // Each score's Hole must be set, and holes must already be stored so HoleID is
                // written as a real ID.
                foreach (CHoleScore holeScore in round.holes)
                {
                    // HoleScoreID is last as @p10 for the UPDATE. FairwayDrive goes through
                    // Flag(bool?), so an unrecorded drive is stored as NULL.
                    values = new object[] { round.RoundID, holeScore.Hole.HoleID, holeScore.Score, holeScore.NetScore,
                                            holeScore.Putts, Flag(holeScore.FairwayDrive), holeScore.BunkerShots,
                                            holeScore.RoughShots, holeScore.Drops, holeScore.TeeOffClub,
                                            holeScore.HoleScoreID };
                    if (holeScore.HoleScoreID == -1)
                    {
                        // The INSERT names only @p0 to @p9, so the trailing HoleScoreID (-1) is
                        // dropped.
                        Array.Resize(ref values, 10);
                        holeScore.HoleScoreID = Convert.ToInt32(Execute(transaction, "INSERT INTO HOLESCORES (ROUNDID, " +
                            "HOLEID, SCORE, NETSCORE, PUTTS, FAIRWAYDRIVE, BUNKERSHOTS, ROUGHSHOTS, DROPS, TEEOFFCLUB) " +
                            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9) RETURNING HOLESCOREID", values));
                    }
                    else
                    {
                        Execute(transaction, "UPDATE HOLESCORES SET ROUNDID = @p0, HOLEID = @p1, SCORE = @p2, " +
                            "NETSCORE = @p3, PUTTS = @p4, FAIRWAYDRIVE = @p5, BUNKERSHOTS = @p6, ROUGHSHOTS = @p7, " +
                            "DROPS = @p8, TEEOFFCLUB = @p9 WHERE HOLESCOREID = @p10", values);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes the round with its hole scores
        /// </summary>
        public void DeleteRound(int roundID)
        {
            Execute("DELETE FROM ROUNDS WHERE ROUNDID = @p0", roundID);
        }

        /// <summary>
        /// Removes one hole score; the round's totals are not recalculated here.
        /// </summary>
        public void DeleteHoleScore(int holeScoreID)
        {
            Execute("DELETE FROM HOLESCORES WHERE HOLESCOREID = @p0", holeScoreID);
        }

        #endregion
    }
}
