/*
 * Drives the round screen, the records screen and the player and course reports over a freshly
 * rebuilt database. Each test stores players, courses and rounds through TestData, runs the screen
 * or report code, then checks what was stored, listed or written. The constructor deletes the
 * database file and reinitialises it, and xUnit builds a new instance for each test, so rows never
 * carry over between tests. The "Database" collection stops these tests running alongside other
 * classes that use the same file. PressEnter calls Xlib, so the screen test needs an X display.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    // Rounds stored, then saved, reported and looked through as the program's screens do
    [Collection("Database")]
    public class RoundsRecordsReportsTests
    {
        /// <summary>
        /// Opened after the reset, so it always talks to the freshly initialised file.
        /// </summary>
        private readonly Database db;
        private readonly COptions options = new COptions();

        public RoundsRecordsReportsTests()
        {
            // Removing the file first means rows left by an earlier test are not in the database
            // InitDatabase prepares.
            File.Delete(DatabaseInitialisation.GetDatabaseFilename());
            DatabaseInitialisation.InitDatabase();
            db = new Database();
            // Options are read from the stored settings and passed on to the round screen and both
            // reports.
            db.GetOptions(options);
        }

        private DataSet AllRoundsPlayed()
        {
            // The value, name and type arrays are parallel: each index describes one parameter, so
            // they must keep the same length and order. The date range spans every round the tests
            // store.
            return db.ExecuteStoredProc("GetRoundsPlayedData",
                new object[] { -1, -1, -1, new DateTime(1800, 1, 1), new DateTime(2400, 1, 1) },
                new string[] { "@PlayerID", "@CourseID", "@TeeID", "@Start", "@End" },
                new SqlDbType[] { SqlDbType.Int, SqlDbType.Int, SqlDbType.Int, SqlDbType.DateTime, SqlDbType.DateTime });
        }

        [Fact]
        public void SavingARoundOnTheRoundScreenStoresTheNewUkHandicapOnThePlayer()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            CCourse course = TestData.AddCourse(db, "Links", 18);
            // par 72 on a scratch score of 70 is 10.5 under the 12.5 handicap: 0.3 off a stroke
            CRound round = TestData.AddRound(db, player, course, 0, new DateTime(2024, 5, 1), new int[18], false, true);

            // The null second argument and the player and course lists read from the database are
            // what the screen is built with. LoadRoundDetails then fills it from the stored round,
            // and SaveRound writes it back.
            RoundDetails screen = new RoundDetails(db, null, options, db.GetExistingPlayers(), db.GetExistingCourses());
            screen.LoadRoundDetails(db.GetRound(round.RoundID));
            Assert.True(screen.SaveRound());

            // The 18-hole course has scratch score 35 × 18 / 9 = 70, and the zero differences give
            // par 72. So 12.5 − 0.3 × 10.5 = 9.35 is stored on the player, compared to six places
            // since it is a double.
            Assert.Equal(9.35, db.GetPlayer(player.PlayerID).Handicap.Value, 6);
            CRound stored = db.GetRound(round.RoundID);
            // The round keeps the handicap it was played off next to the one it produced.
            Assert.Equal(12.5, stored.OldHandicap);
            Assert.Equal(9.35, stored.NewHandicap.Value, 6);
            // Two passes through TestData.Pars, which sums to 36, give 72.
            Assert.Equal(72, stored.TotalScore);
        }

        [Fact]
        public void EnterInTheRoundScreensBoxesKeepsThePlayerAndTeeThatAreSaved()
        {
            CPlayer ann = TestData.AddPlayer(db, "Ann", "Lee");
            CPlayer bob = TestData.AddPlayer(db, "Bob", "Ray");
            CCourse course = TestData.AddCourse(db, "Links", 18);
            CRound round = TestData.AddRound(db, ann, course, 0, new DateTime(2024, 5, 1), new int[18], false, true);

            RoundDetails screen = new RoundDetails(db, null, options, db.GetExistingPlayers(), db.GetExistingCourses());
            screen.LoadRoundDetails(db.GetRound(round.RoundID));
            // Showing the form creates the window handles that focus and key input need.
            screen.Show();
            ComboBox playerBox = (ComboBox)screen.Controls.Find("PlayerComboBox", true)[0];
            // Players are listed by "forename surname", so selecting the string picks Bob.
            playerBox.SelectedItem = "Bob Ray";
            PressEnter(screen, playerBox);
            PressEnter(screen, (ComboBox)screen.Controls.Find("CourseComboBox", true)[0]);
            PressEnter(screen, (ComboBox)screen.Controls.Find("TeeComboBox", true)[0]);
            Assert.True(screen.SaveRound());
            screen.Close();

            CRound stored = db.GetRound(round.RoundID);
            Assert.Equal(bob.PlayerID, stored.Player.PlayerID);
            // The round was stored on tee index 0, which AddCourse names White, so pressing Enter
            // in each box must not change it.
            Assert.Equal("White", stored.Tee.Name);
        }

        /// <summary>
        /// These bind Xlib from its shared library, so PressEnter only works on a Linux X server
        /// such as Xvfb.
        /// </summary>
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr displayName);
        [DllImport("libX11.so.6")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        // Enter typed into the box: Xvfb runs no window manager, so the form is given the X input
        // focus that SendKeys types into
        private static void PressEnter(Form form, ComboBox box)
        {
            // WinForms focus goes to the box inside the form. XOpenDisplay with a null name uses
            // the DISPLAY variable, and revertTo 1 with time 0 are Xlib's RevertToPointerRoot and
            // CurrentTime. DoEvents before SendWait lets the focus change be handled, and DoEvents
            // after it lets the Enter handler run before the next box.
            box.Focus();
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 1, IntPtr.Zero);
            XCloseDisplay(display);
            Application.DoEvents();
            SendKeys.SendWait("{ENTER}");
            Application.DoEvents();
        }

        [Fact]
        public void PlayerRecordsGiveCareerPercentagesOverTheHolesThatCount()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            CCourse course = TestData.AddCourse(db, "Links");
            // a bunker on hole 2 saved at par; hole 4 over par, hole 5 under it; fairways hit on
            // 5 of the 7 holes of par 4 or more
            TestData.AddRound(db, player, course, 0, new DateTime(2024, 5, 1), new int[] { 0, 0, 0, 1, -1, 0, 0, 0, 0 }, true, false);

            // The records screen is given all stored rounds through AllRoundsPlayed and fills
            // recordsListView from them.
            PlayerRecordsForm records = new PlayerRecordsForm();
            records.SetRoundData(db, AllRoundsPlayed());
            ListView list = (ListView)records.Controls.Find("recordsListView", true)[0];

            // Holes 1, 3, 5, 7 and 9 are the hits among the seven holes of par 4 or more, and 5 /
            // 7 = 0.7143 shows as "71.43".
            Assert.Equal("71.43", RecordValue(list, "Best Drive Percentage Average"));
            Assert.Equal("100.00", RecordValue(list, "Best Hazard Save Percentage"));
            Assert.Equal("100.00", RecordValue(list, "Best Bounceback Percentage"));
        }

        [Fact]
        public void PlayerRecordsCountAHoleWithoutPuttsOrADriveRecordedAsNoneAndMissed()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            CCourse course = TestData.AddCourse(db, "Links");
            // Stats are kept but the round does not count to the handicap, so only the hole values
            // matter here.
            CRound round = TestData.AddRound(db, player, course, 0, new DateTime(2024, 5, 1), new int[9], true, false);
            CHoleScore hole = (CHoleScore)round.holes[2];
            hole.Putts = null;
            hole.FairwayDrive = null;
            // The round returned by AddRound already has its stored IDs, so this update changes
            // the same round rather than adding one.
            db.UpdateRound(round);

            PlayerRecordsForm records = new PlayerRecordsForm();
            records.SetRoundData(db, AllRoundsPlayed());
            ListView list = (ListView)records.Controls.Find("recordsListView", true)[0];

            // 16 putts over 9 holes; fairways hit on 4 of the 7 holes of par 4 or more
            Assert.Equal("1.78", RecordValue(list, "Best Putts Per Hole Average"));
            // Hole 3 is par 5 and was a hit, so counting it as missed drops 5 of 7 to 4 of 7,
            // which is 57.14.
            Assert.Equal("57.14", RecordValue(list, "Best Drive Percentage Average"));
        }

        /// <summary>
        /// It returns the value column, SubItems[1], of the first row whose label matches. It
        /// returns null when no row matches, so a missing record fails the Assert.Equal showing
        /// null.
        /// </summary>
        private static string RecordValue(ListView list, string record)
        {
            foreach (ListViewItem item in list.Items)
            {
                if (item.Text == record)
                    return item.SubItems[1].Text;
            }
            return null;
        }

        [Fact]
        public void PlayerAndCourseReportsAreWrittenAsPdfFiles()
        {
            CPlayer player = TestData.AddPlayer(db, "Ann", "Lee");
            player.Address = "1 High Street";
            // Phone numbers are set to empty strings so the player has no value in those fields.
            player.PhoneNo = player.MobileNo = "";
            db.UpdatePlayer(player);
            CCourse course = TestData.AddCourse(db, "Links");
            course.Address = "Links Road";
            course.PhoneNo = "";
            db.UpdateCourse(course);
            TestData.AddRound(db, player, course, 0, new DateTime(2024, 5, 1), new int[] { 1, 0, -1, 2, 0, 0, 0, 0, 3 }, true, false);
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The year-long range holds the stored round's start, so both reports include it.
            DateTime start = new DateTime(2024, 1, 1), end = new DateTime(2024, 12, 31);

            string playerPdf = Path.Combine(folder, "player.pdf");
            // -1 is passed in the course ID position.
            PlayerReport.CreatePlayerReport(playerPdf, player.PlayerID, -1, start, end, db, options);
            string coursePdf = Path.Combine(folder, "course.pdf");
            new CourseReport().CreateCourseReport(coursePdf, player.PlayerID, course.CourseID, db, start, end, options);

            // PdfToText is shared from ReportTests, and a lone "-" writes the text to standard
            // output.
            string playerText = ReportTests.PdfToText("\"" + playerPdf + "\" -");
            Assert.Contains("Ann Lee", playerText);
            Assert.Contains("High Street", playerText);
            Assert.Contains("Rounds Played", playerText);
            // the label is as wide as Times New Roman makes it: the address does not cover its colon
            Assert.Contains("Address : 1 High Street", ReportTests.PdfToText("-layout \"" + playerPdf + "\" -"));
            Assert.Contains("Address : Links Road", ReportTests.PdfToText("-layout \"" + coursePdf + "\" -"));
            string courseText = ReportTests.PdfToText("\"" + coursePdf + "\" -");
            Assert.Contains("Links", courseText);
            Assert.Contains("Ann Lee", courseText);
        }
    }
}
