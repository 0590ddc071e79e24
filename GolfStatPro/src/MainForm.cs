/*
 * Runs the main window: six navigation tabs down the left, each with a list of items built from
 * the database, a content panel that holds one borderless child form at a time, and a help browser
 * underneath. Clicking a list item goes through ShowItem, which checks what the new screen needs
 * and lets the current screen prompt for a save through LeaveCurrentScreen. ShowScreen then docks
 * the new screen and enables the File menu items that suit it. The static ObjectsChangedEvent,
 * also raised here after a delete, makes the window reload its player and course lists and rebuild
 * the navigation. Menu commands act according to the type of currentScreen.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using ToolBoxLib;

namespace GolfStatPro
{
    /// <summary>
    /// The main window: the navigation tabs on the left, the chosen screen in the content area,
    /// the help pane below it and the File menu.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Shows the named help page in the help pane
        /// </summary>
        public delegate void DisplayHelpFunction(string helpFile);

        // The navigation tabs, in the order they are shown
        private enum Tabs
        {
            /// <summary>
            /// The values also serve as indexes into tabs and as the Tag of each tab's button and
            /// list.
            /// </summary>
            HOME,
            PLAYERS,
            COURSES,
            ROUNDS,
            REPORTS,
            RECORDS
        }

        // Indexes of the navigation icons in the image list
        private enum Icons
        {
            /// <summary>
            /// The values are used as indexes into navigationIcons, so their order must match the
            /// order in which the constructor adds the images.
            /// </summary>
            HOME,
            NEW_ITEM,
            PLAYER,
            COURSE,
            ROUND,
            REPORT,
            RECORDS
        }

        /// <summary>
        /// Used as the window title, the message box title and the print document name.
        /// </summary>
        private const string Caption = "Golf Stats Pro";
        private const int NumNewsItems = 10;
        /// <summary>
        /// LayoutNavigation reserves this many pixels for every tab heading, six in all.
        /// </summary>
        private const int TabButtonHeight = 24;

        /// <summary>
        /// These are shared with every screen the window creates. The players and courses lists are
        /// cached here, reread in OnObjectsChanged and handed to the round and report screens.
        /// </summary>
        private Database db;
        private COptions options;
        private CGraphing graphing;
        private ArrayList players;
        private ArrayList courses;

        /// <summary>
        /// Indexed by the Tabs values, and replaced as a whole on each BuildNavigation.
        /// </summary>
        private ToolBoxTab[] tabs;
        /// <summary>
        /// Index of the tab whose list is shown. It is kept across rebuilds, so a refresh does not
        /// change the visible tab.
        /// </summary>
        private int selectedTab;
        private ImageList navigationIcons;

        // The screen in the content area (HomepageStats on the home page) and the ID of the stored
        // object it shows, -1 for a new one
        private Form currentScreen;
        private int currentItemID;
        // The news stays loaded for the life of the window; it is put back beside the stats
        private HomepageNews newsScreen;
        private string currentHelpFile;
        /// <summary>
        /// Set only while a course or round is printing: printMenuItem_Click fills it, OnPrintPage
        /// reads it, and it is disposed afterwards.
        /// </summary>
        private Bitmap printImage;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Panel helpPanel;
        private System.Windows.Forms.WebBrowser helpBrowser;

        public MainForm()
        {
            InitializeComponent();

            db = new Database();
            options = new COptions();
            // The options are filled from the database before they are handed to CGraphing and
            // later to the screens.
            db.GetOptions(options);
            graphing = new CGraphing(db, options);
            players = db.GetExistingPlayers();
            courses = db.GetExistingCourses();

            navigationIcons = new ImageList();
            navigationIcons.ColorDepth = ColorDepth.Depth24Bit;
            navigationIcons.ImageSize = new Size(16, 16);
            // Added in the same order as the Icons values, which index this list.
            navigationIcons.Images.Add(Properties.Resources.miscA99);
            navigationIcons.Images.Add(Properties.Resources.Filesedit);
            navigationIcons.Images.Add(Properties.Resources.FAma1);
            navigationIcons.Images.Add(Properties.Resources.SPOmis4);
            navigationIcons.Images.Add(Properties.Resources.golfbag);
            navigationIcons.Images.Add(Properties.Resources.graph);
            navigationIcons.Images.Add(Properties.Resources._2_ico_4);

            // BuildNavigation reads players, courses, navigationIcons and selectedTab, so it must
            // run after all of them are set.
            selectedTab = (int)Tabs.HOME;
            BuildNavigation();

            GolfEvents.ObjectsChangedEvent += new GolfEvents.ObjectsChangedEventHandler(OnObjectsChanged);
            GolfEvents.DisplayHelpEvent += new GolfEvents.DisplayHelpEventHandler(OnDisplayHelpEvent);

            // The home page opens through the usual path. With no current screen yet, the save
            // prompt has nothing to ask and succeeds.
            ShowItem((int)Tabs.HOME, tabs[(int)Tabs.HOME].GetItem(0));
        }

        /// <summary>
        /// Shows the help page of that name from the working folder in the help pane.
        /// </summary>
        public void DisplayHelp(string helpFile)
        {
            // Skipping the page already shown keeps the browser from reloading when screens ask
            // for the same help again. A null name leaves the pane as it is.
            if (helpFile != null && helpFile != currentHelpFile)
            {
                currentHelpFile = helpFile;
                // The name is resolved against the process's current directory, so a changed
                // working directory changes where help is looked for.
                helpBrowser.Navigate(Path.Combine(Directory.GetCurrentDirectory(), helpFile));
            }
        }

        private void OnDisplayHelpEvent(object sender, GolfEvents.DisplayHelpEventArgs e)
        {
            DisplayHelp(e.helpFile);
        }

        /// <summary>
        /// Something was saved or deleted: the lists the screens take and the navigation are
        /// read again.
        /// </summary>
        private void OnObjectsChanged(object sender, EventArgs e)
        {
            players = db.GetExistingPlayers();
            courses = db.GetExistingCourses();
            // The change may come from a click in the navigation itself (a save prompt on leaving
            // a screen), so its lists are rebuilt once that click is over
            if (IsHandleCreated)
            {
                // BeginInvoke puts the rebuild on the message queue, so the list being clicked is
                // not disposed while its Click handler is still running. Before the window has a
                // handle there is no queue to post to, so the rebuild runs at once.
                BeginInvoke(new MethodInvoker(BuildNavigation));
            }
            else
            {
                BuildNavigation();
            }
        }

        #region Navigation

        /// <summary>
        /// (Re)creates the navigation tabs and their items from the current lists; the selected tab
        /// stays selected.
        /// </summary>
        private void BuildNavigation()
        {
            // Layout is suspended while controls are removed and added, so the panel is laid out
            // once at the end.
            navigationPanel.SuspendLayout();
            if (tabs != null)
            {
                foreach (ToolBoxTab oldTab in tabs)
                {
                    // The old controls are removed and disposed before the new ones are made.
                    // Otherwise every rebuild would leave the earlier buttons and lists in the
                    // panel.
                    navigationPanel.Controls.Remove(oldTab.button);
                    navigationPanel.Controls.Remove(oldTab.ListV);
                    oldTab.button.Dispose();
                    oldTab.ListV.Dispose();
                }
            }

            // Six slots, one for each Tabs value; each CreateTab call fills its own slot.
            tabs = new ToolBoxTab[6];
            CreateTab(Tabs.HOME, "Home", Icons.HOME);
            // The home and records items carry null data, which ShowItem turns into -1.
            AddNavigationItem(Tabs.HOME, new ToolBoxItem("Home Page", (int)Icons.HOME, null));

            CreateTab(Tabs.PLAYERS, "Players", Icons.PLAYER);
            // Item 0 of the player, course and round tabs is the New entry with data -1. ShowItem
            // reads -1 as a new object, and deleteMenuItem_Click shows item 0 after a delete.
            AddNavigationItem(Tabs.PLAYERS, new ToolBoxItem("New Player", (int)Icons.NEW_ITEM, -1));
            foreach (CStringIDPair player in players)
            {
                AddNavigationItem(Tabs.PLAYERS, new ToolBoxItem(player.mString, (int)Icons.PLAYER, player.mID));
            }

            CreateTab(Tabs.COURSES, "Courses", Icons.COURSE);
            AddNavigationItem(Tabs.COURSES, new ToolBoxItem("New Course", (int)Icons.NEW_ITEM, -1));
            foreach (CStringIDPair course in courses)
            {
                AddNavigationItem(Tabs.COURSES, new ToolBoxItem(course.mString, (int)Icons.COURSE, course.mID));
            }

            CreateTab(Tabs.ROUNDS, "Rounds", Icons.ROUND);
            AddNavigationItem(Tabs.ROUNDS, new ToolBoxItem("New Round", (int)Icons.NEW_ITEM, -1));
            foreach (CStringIDPair round in db.GetExistingRounds())
            {
                AddNavigationItem(Tabs.ROUNDS, new ToolBoxItem(round.mString, (int)Icons.ROUND, round.mID));
            }

            CreateTab(Tabs.REPORTS, "Reports", Icons.REPORT);
            // Report items carry the report type as their data instead of an ID.
            AddNavigationItem(Tabs.REPORTS, new ToolBoxItem(ReportDisplay.GetTextForReportType(ReportDisplay.ReportTypes.PLAYER),
                (int)Icons.REPORT, ReportDisplay.ReportTypes.PLAYER));
            AddNavigationItem(Tabs.REPORTS, new ToolBoxItem(ReportDisplay.GetTextForReportType(ReportDisplay.ReportTypes.COURSE),
                (int)Icons.REPORT, ReportDisplay.ReportTypes.COURSE));

            CreateTab(Tabs.RECORDS, "Player Records", Icons.RECORDS);
            AddNavigationItem(Tabs.RECORDS, new ToolBoxItem("Player Records", (int)Icons.RECORDS, null));

            LayoutNavigation();
            navigationPanel.ResumeLayout();
        }

        private void CreateTab(Tabs index, string caption, Icons icon)
        {
            ToolBoxTab tab = new ToolBoxTab();
            tab.Caption = caption;
            tab.ImgIndex = (int)icon;
            tab.ImgList = navigationIcons;

            tab.button.Text = caption;
            tab.button.Image = navigationIcons.Images[(int)icon];
            tab.button.ImageAlign = ContentAlignment.MiddleLeft;
            // The Tag holds the tab index, so the shared click handlers can tell which tab was
            // clicked.
            tab.button.Tag = (int)index;
            tab.button.Click += new EventHandler(TabButton_Click);

            tab.ListV.SmallImageList = navigationIcons;
            tab.ListV.MultiSelect = false;
            tab.ListV.Tag = (int)index;
            tab.ListV.Click += new EventHandler(NavigationList_Click);

            navigationPanel.Controls.Add(tab.button);
            navigationPanel.Controls.Add(tab.ListV);
            tabs[(int)index] = tab;
        }

        private void AddNavigationItem(Tabs tab, ToolBoxItem item)
        {
            // The item list and the ListView rows are appended together, so a row's index in the
            // list view is also its index for GetItem in NavigationList_Click.
            tabs[(int)tab].AddItem(item);
            tabs[(int)tab].ListV.Items.Add(new ListViewItem(item.Caption, item.ImgIndex));
        }

        /// <summary>
        /// The tab headings are stacked from the top; the selected tab's list fills the room
        /// below its heading, and the headings after it go beneath the list.
        /// </summary>
        private void LayoutNavigation()
        {
            if (tabs == null)
                return;

            int width = navigationPanel.ClientSize.Width;
            // Height left for the one visible list once all six headings are placed. A client
            // height of 600 gives 600 - 6*24 = 456. It is clamped at 0 when the panel is shorter
            // than the headings.
            int listHeight = Math.Max(0, navigationPanel.ClientSize.Height - tabs.Length * TabButtonHeight);
            int y = 0;
            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i].button.SetBounds(0, y, width, TabButtonHeight);
                y += TabButtonHeight;
                // Only the selected tab's list is shown. The other lists keep their old bounds but
                // are hidden.
                tabs[i].ListV.Visible = (i == selectedTab);
                if (i == selectedTab)
                {
                    tabs[i].ListV.SetBounds(0, y, width, listHeight);
                    y += listHeight;
                }
            }
        }

        private void navigationPanel_Resize(object sender, EventArgs e)
        {
            LayoutNavigation();
        }

        private void TabButton_Click(object sender, EventArgs e)
        {
            // Choosing a tab only switches which list is visible. The content screen changes when
            // an item in a list is clicked.
            selectedTab = (int)((Button)sender).Tag;
            LayoutNavigation();
        }

        private void NavigationList_Click(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            // A click on empty space in the list leaves no selection and does nothing.
            if (list.SelectedIndices.Count > 0)
            {
                int tab = (int)list.Tag;
                ShowItem(tab, tabs[tab].GetItem(list.SelectedIndices[0]));
            }
        }

        #endregion

        #region Screens

        /// <summary>
        /// Shows the screen of a navigation item, once the screen it leaves has had the chance to
        /// save; it stays when that save fails.
        /// </summary>
        private void ShowItem(int tab, ToolBoxItem item)
        {
            // Player, course and round items carry an int ID. Home and records items (null) and
            // report items (a boxed report type, not an int) all get -1.
            int id = (item.Data is int) ? (int)item.Data : -1;

            // A round needs a player and a course with a tee to choose from; a report needs a
            // player and a course to fill its lists
            if (tab == (int)Tabs.ROUNDS && id == -1 &&
                (players.Count == 0 || courses.Count == 0 || db.GetCourse(((CStringIDPair)courses[0]).mID).tees.Count == 0))
            {
                // Only the first course in the cached list is checked for tees. Opening an
                // existing round skips this check, since its id is not -1.
                MessageBox.Show("A round needs a player and a course with a tee. Enter them first under Players and Courses.",
                    Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (tab == (int)Tabs.REPORTS && (players.Count == 0 || courses.Count == 0))
            {
                MessageBox.Show("A report needs a player and a course. Enter them first under Players and Courses.",
                    Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The checks above come first, so a refused round or report leaves the current screen
            // and its unsaved edits in place. If the chosen save fails, the old screen stays and
            // no new screen is made.
            if (!LeaveCurrentScreen())
                return;

            switch ((Tabs)tab)
            {
                case Tabs.HOME:
                    ShowHomepage();
                    break;

                case Tabs.PLAYERS:
                    PlayerDetails playerScreen = new PlayerDetails(db);
                    // For the New entry (id -1), null is passed instead of a stored player; the
                    // course and round screens follow the same pattern.
                    playerScreen.LoadPlayerDetails(id == -1 ? null : db.GetPlayer(id));
                    ShowScreen(playerScreen, id);
                    break;

                case Tabs.COURSES:
                    CourseDetails courseScreen = new CourseDetails(db, new DisplayHelpFunction(DisplayHelp), options);
                    courseScreen.LoadCourseDetails(id == -1 ? null : db.GetCourse(id));
                    ShowScreen(courseScreen, id);
                    break;

                case Tabs.ROUNDS:
                    RoundDetails roundScreen = new RoundDetails(db, new DisplayHelpFunction(DisplayHelp), options, players, courses);
                    roundScreen.LoadRoundDetails(id == -1 ? null : db.GetRound(id));
                    ShowScreen(roundScreen, id);
                    break;

                case Tabs.REPORTS:
                    ReportDisplay reportScreen = new ReportDisplay(db, new DisplayHelpFunction(DisplayHelp), graphing, players, courses, options);
                    // The report type is unboxed from the item's data and passed on as its int
                    // value.
                    reportScreen.LoadReportForm((int)(ReportDisplay.ReportTypes)item.Data);
                    // Report and records screens are not tied to a stored object, so they record
                    // -1, which also keeps Delete disabled.
                    ShowScreen(reportScreen, -1);
                    break;

                case Tabs.RECORDS:
                    PlayerRecordsForm recordsScreen = new PlayerRecordsForm();
                    recordsScreen.SetRoundData(db, GetAllRoundsPlayed());
                    ShowScreen(recordsScreen, -1);
                    break;
            }
        }

        /// <summary>
        /// Every round played: any player, course and tee, over the whole history.
        /// </summary>
        private DataSet GetAllRoundsPlayed()
        {
            // The values line up by position with parameterNames and parameterTypes: player,
            // course and tee are -1, and the date range runs from an early fixed start up to the
            // current time.
            object[] parameters = new object[] { -1, -1, -1, new DateTime(1754, 1, 1), DateTime.Now };
            string[] parameterNames = new string[] { "@PlayerID", "@CourseID", "@TeeID", "@Start", "@End" };
            SqlDbType[] parameterTypes = new SqlDbType[]
            {
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.Int,
                SqlDbType.DateTime,
                SqlDbType.DateTime
            };
            return db.ExecuteStoredProc("GetRoundsPlayedData", parameters, parameterNames, parameterTypes);
        }

        /// <summary>
        /// The player's stats with the latest news beside them.
        /// </summary>
        private void ShowHomepage()
        {
            // The news screen is created on the first visit only and reused on every later one.
            // CloseScreen removes it from the panel without disposing it.
            if (newsScreen == null)
            {
                // A missing NewsFeed setting becomes an empty string.
                string feed = ConfigurationManager.AppSettings["NewsFeed"];
                newsScreen = new HomepageNews("Latest News", (feed == null ? "" : feed), NumNewsItems);
                newsScreen.TopLevel = false;
                newsScreen.Dock = DockStyle.Right;
            }
            HomepageStats statsScreen = new HomepageStats();
            // ShowScreen runs first, so currentScreen is the stats form. The news is then added to
            // the same panel, docked on the right beside it.
            ShowScreen(statsScreen, -1);
            contentPanel.Controls.Add(newsScreen);
            newsScreen.Show();
            // The home page sets its own help page here, because the stats form is not given
            // DisplayHelp.
            DisplayHelp("Homepage.htm");
        }

        private void ShowScreen(Form screen, int itemID)
        {
            // A form can sit inside a panel only as a non-top-level control. Removing the border
            // and filling the panel makes it look like part of the window.
            screen.TopLevel = false;
            screen.FormBorderStyle = FormBorderStyle.None;
            screen.Dock = DockStyle.Fill;
            contentPanel.Controls.Add(screen);
            screen.Show();

            currentScreen = screen;
            currentItemID = itemID;

            // Save is enabled for the three editing screens. Delete is enabled only for a stored
            // course or round, never for a player or for a new item with ID -1. Print is enabled
            // for course, round and report screens.
            saveMenuItem.Enabled = (screen is CourseDetails || screen is RoundDetails || screen is PlayerDetails);
            deleteMenuItem.Enabled = ((screen is CourseDetails || screen is RoundDetails) && itemID != -1);
            printMenuItem.Enabled = (screen is CourseDetails || screen is RoundDetails || screen is ReportDisplay);
        }

        /// <summary>
        /// Gives the current screen the chance to save. Returns false when the chosen save failed.
        /// </summary>
        private bool PromptUserForSave()
        {
            // Screens with nothing to save count as success: home, reports, records, or no screen
            // at all.
            bool success = true;
            if (currentScreen is CourseDetails)
            {
                success = ((CourseDetails)currentScreen).PromptUserForSave();
            }
            else if (currentScreen is RoundDetails)
            {
                success = ((RoundDetails)currentScreen).PromptUserForSave();
            }
            else if (currentScreen is PlayerDetails)
            {
                success = ((PlayerDetails)currentScreen).PromptUserForSave();
            }
            return success;
        }

        /// <summary>
        /// Removes the current screen after the save prompt. Returns false, leaving it in place,
        /// when the chosen save failed.
        /// </summary>
        private bool LeaveCurrentScreen()
        {
            if (!PromptUserForSave())
                return false;
            CloseScreen();
            return true;
        }

        private void CloseScreen()
        {
            // The report screen closes its PDF before it is disposed below.
            if (currentScreen is ReportDisplay)
            {
                ((ReportDisplay)currentScreen).ClosePDF();
            }
            // the news is kept for the next visit to the home page
            contentPanel.Controls.Remove(newsScreen);
            // Disposing a control also removes it from its parent's Controls, so the loop keeps
            // taking index 0 until the panel is empty. The news was removed first, so it escapes
            // this loop.
            while (contentPanel.Controls.Count > 0)
            {
                contentPanel.Controls[0].Dispose();
            }
            // No current screen remains until the next ShowScreen, so a save prompt in the
            // meantime has nothing to ask.
            currentScreen = null;
            currentItemID = -1;
        }

        #endregion

        #region Menu

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            if (currentScreen is CourseDetails)
            {
                ((CourseDetails)currentScreen).SaveCourseDetails(sender, e);
            }
            else if (currentScreen is RoundDetails)
            {
                ((RoundDetails)currentScreen).SaveRoundDetails(sender, e);
            }
            else if (currentScreen is PlayerDetails)
            {
                ((PlayerDetails)currentScreen).SavePlayerDetails(sender, e);
            }
        }

        /// <summary>
        /// The screen asks the user and gives the ID to delete, or -1; after deleting, the tab's
        /// first item (a new course or round) is shown.
        /// </summary>
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            int id = -1;
            if (currentScreen is CourseDetails)
            {
                id = ((CourseDetails)currentScreen).DeleteCourse();
                if (id != -1)
                {
                    db.DeleteCourse(id);
                }
            }
            else if (currentScreen is RoundDetails)
            {
                id = ((RoundDetails)currentScreen).DeleteRound();
                if (id != -1)
                {
                    db.DeleteRound(id);
                }
            }

            if (id != -1)
            {
                // The tab is chosen while currentScreen still points at the deleted object's
                // screen; CloseScreen below clears it.
                int tab = (currentScreen is CourseDetails) ? (int)Tabs.COURSES : (int)Tabs.ROUNDS;
                // Raised after the database delete, so the handler rereads lists without the
                // removed item. The rebuild itself is posted, so it runs after this handler
                // finishes.
                GolfEvents.OnObjectsChangedEvent(this, EventArgs.Empty);
                // the deleted object's screen goes without a save prompt
                CloseScreen();
                // Item 0 is the tab's New entry. Because the screen was just closed, ShowItem's
                // save prompt has nothing to ask. If a new round is refused by the check in
                // ShowItem, its message shows and the content area stays empty.
                ShowItem(tab, tabs[tab].GetItem(0));
            }
        }

        private void printMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentScreen is ReportDisplay)
                {
                    ((ReportDisplay)currentScreen).PrintReport();
                    // Reports print themselves. Only course and round screens go through the
                    // captured image and OnPrintPage.
                    return;
                }

                if (currentScreen is CourseDetails)
                {
                    printImage = ((CourseDetails)currentScreen).CaptureScreen();
                }
                else if (currentScreen is RoundDetails)
                {
                    printImage = ((RoundDetails)currentScreen).CaptureScreen();
                }
                else
                {
                    return;
                }

                PrintDocument document = new PrintDocument();
                document.DocumentName = Caption;
                document.PrintPage += new PrintPageEventHandler(OnPrintPage);
                // Print raises PrintPage for each page before returning. OnPrintPage never sets
                // HasMorePages, so one page is printed, and printImage is still set while it
                // draws.
                document.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to print: " + ex.Message, Caption + " Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The capture is disposed whether printing worked, threw an exception or returned
                // early, and the field is cleared for the next print.
                if (printImage != null)
                {
                    printImage.Dispose();
                    printImage = null;
                }
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // the screen is scaled down to fit inside the margins, its proportions kept
            Rectangle area = e.MarginBounds;
            // The image size is converted to hundredths of an inch, the unit of MarginBounds: an
            // 800-pixel-wide capture at 96 dpi is 800*100/96 = 833.3 units.
            float width = printImage.Width * 100f / printImage.HorizontalResolution;
            float height = printImage.Height * 100f / printImage.VerticalResolution;
            // The smaller of the two ratios makes both sides fit. Margins of 650 x 900 and an
            // image of 833 x 625 give min(0.78, 1.44) = 0.78, for a printout of about 650 x 488.
            float scale = Math.Min(area.Width / width, area.Height / height);
            e.Graphics.DrawImage(printImage, area.X, area.Y, width * scale, height * scale);
        }

        private void preferencesMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDlg dlg = new OptionsDlg(options, new DisplayHelpFunction(DisplayHelp));
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Accepted changes are written back to the database.
                db.UpdateOptions(options);
            }
            else
            {
                // the dialog changes the colours in place, so the stored options are read back
                db.GetOptions(options);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            dlg.Dispose();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the window, and the screen with its edits, open when the
            // chosen save failed.
            if (!PromptUserForSave())
            {
                e.Cancel = true;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // the events are static: the window must not stay subscribed after it has gone
                GolfEvents.ObjectsChangedEvent -= new GolfEvents.ObjectsChangedEventHandler(OnObjectsChanged);
                GolfEvents.DisplayHelpEvent -= new GolfEvents.DisplayHelpEventHandler(OnDisplayHelpEvent);
                // the news page's loading thread may still write to it, so it is not disposed
                contentPanel.Controls.Remove(newsScreen);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the File menu and the three panels. The navigation panel's Resize handler keeps
        /// the tab layout fitted to its height.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.helpPanel = new System.Windows.Forms.Panel();
            this.helpBrowser = new System.Windows.Forms.WebBrowser();
            this.menuStrip.SuspendLayout();
            this.helpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveMenuItem,
            this.deleteMenuItem,
            this.printMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.preferencesMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Image = Properties.Resources.COflp101;
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "&Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Image = Properties.Resources.COprin1;
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printMenuItem.Text = "&Print";
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // preferencesMenuItem
            // 
            this.preferencesMenuItem.Name = "preferencesMenuItem";
            this.preferencesMenuItem.Text = "P&references...";
            this.preferencesMenuItem.Click += new System.EventHandler(this.preferencesMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // navigationPanel
            // 
            this.navigationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.navigationPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new System.Drawing.Size(200, 676);
            this.navigationPanel.TabIndex = 1;
            this.navigationPanel.Resize += new System.EventHandler(this.navigationPanel_Resize);
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.TabIndex = 2;
            // 
            // helpPanel
            // 
            this.helpPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpPanel.Controls.Add(this.helpBrowser);
            this.helpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new System.Drawing.Size(800, 140);
            this.helpPanel.TabIndex = 3;
            // 
            // helpBrowser
            // 
            this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.helpBrowser.Name = "helpBrowser";
            this.helpBrowser.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            // Docked in reverse order of adding: the menu, then the navigation down the left,
            // then the help pane under the content area
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.helpPanel);
            this.Controls.Add(this.navigationPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Caption;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.helpPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
