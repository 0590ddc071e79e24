/*
 * Drives the player screen, the main window and the course screen over the database set up by
 * InitDatabase. One test saves a new player and then edits it. Others check that a saved player
 * shows in the main window's lists, that every help page raised as an event exists, and that
 * CaptureScreen returns a drawn image. The database file is not deleted here, so each player gets
 * a random surname and the tests look up only their own rows. Type sets any named control's text,
 * and ListsItem searches every ListView in a control tree.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    // The player screen and the main window over the real database, as the program joins them.
    [Collection("Database")]
    public class StartTests
    {
        private static void Type(Control form, string box, string text)
        {
            // Controls.Find searches all nested children, and taking [0] means the named box must
            // exist or an IndexOutOfRangeException ends the test.
            form.Controls.Find(box, true)[0].Text = text;
        }

        private static ArrayList StoredIDs(Database db, string name)
        {
            // Every ID whose listed name matches is collected, so a second row for the same name
            // would show as a second entry.
            ArrayList ids = new ArrayList();
            foreach (CStringIDPair pair in db.GetExistingPlayers())
            {
                if (pair.mString == name)
                    ids.Add(pair.mID);
            }
            return ids;
        }

        // Enters a new player on the player screen and saves it the way File > Save does.
        private static string EnterPlayer(Database db, string handicap)
        {
            // The first 8 hex digits of a GUID keep the surname unique across runs on the same
            // database.
            string surname = "Start" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (PlayerDetails screen = new PlayerDetails(db))
            {
                screen.LoadPlayerDetails(null);
                Type(screen, "ForenameTextBox", "Ann");
                Type(screen, "SurnameTextBox", surname);
                Type(screen, "AddressTextBox", "1 Links Road");
                Type(screen, "PhoneNoTextBox", "0123");
                Type(screen, "MobileNoTextBox", "0789");
                Type(screen, "HandicapTextBox", handicap);
                Type(screen, "PicturePathTextBox", "personoutline.bmp");
                Assert.True(screen.SavePlayer());
            }
            // Players are listed as "forename surname", the string StoredIDs and ListsItem compare
            // against.
            return "Ann " + surname;
        }

        [Fact]
        public void APlayerSavedOnThePlayerScreenComesBackAndAnEditUpdatesHim()
        {
            DatabaseInitialisation.InitDatabase();
            Database db = new Database();

            // The handicap is formatted with the current culture's decimal separator rather than
            // typed as a fixed "12.4".
            string name = EnterPlayer(db, (12.4).ToString());
            ArrayList ids = StoredIDs(db, name);
            Assert.Single(ids);
            CPlayer player = db.GetPlayer((int)ids[0]);
            Assert.Equal("1 Links Road", player.Address);
            Assert.Equal("0123", player.PhoneNo);
            Assert.Equal("0789", player.MobileNo);
            Assert.Equal(12.4, player.Handicap.Value, 3);
            Assert.Equal("personoutline.bmp", player.PicturePath);

            // editing the stored player updates that row: an empty handicap box stores none
            using (PlayerDetails screen = new PlayerDetails(db))
            {
                screen.LoadPlayerDetails(player);
                Type(screen, "HandicapTextBox", "");
                Type(screen, "PhoneNoTextBox", "0456");
                Assert.True(screen.SavePlayer());
            }
            // Assert.Equal compares the ArrayLists element by element, so the edit must have kept
            // the single stored ID instead of adding a row.
            Assert.Equal(ids, StoredIDs(db, name));
            player = db.GetPlayer((int)ids[0]);
            Assert.Equal("0456", player.PhoneNo);
            Assert.Null(player.Handicap);
        }

        [Fact]
        public void ASavedPlayerAppearsInTheMainWindowsNavigation()
        {
            DatabaseInitialisation.InitDatabase();
            using (MainForm window = new MainForm())
            {
                // The window is created before the player is saved, so the player must reach its
                // lists while it is open.
                string name = EnterPlayer(new Database(), "");
                Assert.True(ListsItem(window, name));
            }
        }

        [Fact]
        public void EveryHelpPageTheScreensAskForShipsInTheWorkingFolder()
        {
            DatabaseInitialisation.InitDatabase();
            using (MainForm window = new MainForm())
            {
                // WebBrowser shows nothing under Mono: the window is only seen to take each event
                foreach (string page in new string[] { "Homepage.htm", "ZedGraph.htm", "CourseEntry.htm", "TeesEntry.htm",
                    "RoundEntry.htm", "StrokeInfo.htm", "Reports.htm", "Preferences.htm" })
                {
                    // The relative path is checked against the working folder, and the page name
                    // is the failure message.
                    Assert.True(System.IO.File.Exists(page), page);
                    GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
                    args.helpFile = page;
                    // The test passes only if raising the event with the main window open throws
                    // nothing.
                    GolfEvents.OnDisplayHelpEvent(this, args);
                }
            }
        }

        [Fact]
        public void PrintingCapturesTheCourseScreenAsShown()
        {
            DatabaseInitialisation.InitDatabase();
            Database db = new Database();
            COptions options = new COptions();
            db.GetOptions(options);
            using (Form window = new Form())
            using (CourseDetails screen = new CourseDetails(db, null, options))
            {
                // shown in a window's panel as MainForm.ShowScreen shows it
                window.Size = new Size(900, 700);
                screen.LoadCourseDetails(null);
                // A Form must stop being top-level before it can be added to another control, or
                // WinForms refuses it.
                screen.TopLevel = false;
                screen.FormBorderStyle = FormBorderStyle.None;
                screen.Dock = DockStyle.Fill;
                window.Controls.Add(screen);
                window.Show();
                screen.Show();
                // DoEvents lets the pending show and paint messages run before the capture.
                Application.DoEvents();

                using (Bitmap image = screen.CaptureScreen())
                {
                    Assert.Equal(screen.Size, image.Size);
                    Color corner = image.GetPixel(0, 0);
                    bool differs = false;
                    // Sampling every third pixel in both directions stops at the first that
                    // differs from the corner, so a single-colour capture fails.
                    for (int x = 0; x < image.Width && !differs; x += 3)
                        for (int y = 0; y < image.Height && !differs; y += 3)
                            differs = image.GetPixel(x, y) != corner;
                    Assert.True(differs);
                }
            }
        }

        /// <summary>
        /// It searches depth-first through every child control, including the children of a
        /// ListView, and returns at the first item whose text matches exactly.
        /// </summary>
        private static bool ListsItem(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                ListView list = control as ListView;
                if (list != null)
                {
                    foreach (ListViewItem item in list.Items)
                    {
                        if (item.Text == text)
                            return true;
                    }
                }
                if (ListsItem(control, text))
                    return true;
            }
            return false;
        }
    }
}
