/*
 * Edits one golf course in a form: its name, address, phone number, a 9 or 18 hole choice, and a
 * list of tees, each with a colour, Standard Scratch Score, course rating and slope rating, while
 * an embedded CScorecard holds the per-hole data. LoadCourseDetails fills the controls and the
 * scorecard from a CCourse, or sets up a blank course when given null. Edits to tees update the
 * list view and the scorecard together, matched by tee name and by list position, and set
 * changedSinceSave. SaveCourse copies the fields back into the CCourse, deletes from the database
 * any holes, tees and rounds cut by the edit once the user confirms, writes the hole data from the
 * scorecard and stores the course.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace GolfStatPro
{
    public partial class CourseDetails : Form
    {
        /// <summary>
        /// Embedded scorecard in design mode; it keeps the tees and per-hole data and its own
        /// ChangedSinceSave flag, which is checked alongside changedSinceSave.
        /// </summary>
        CScorecard scorecard;
        Database db;
        /// <summary>
        /// The course being edited; null means a new course that SaveCourse will create.
        /// </summary>
        CCourse currentCourse;
        MainForm.DisplayHelpFunction DisplayHelp;
        /// <summary>
        /// Set by the edit handlers for the form's own fields and tees, and cleared only by
        /// LoadCourseDetails and a successful SaveCourse.
        /// </summary>
        bool changedSinceSave;

        /// <summary>
        /// Used by CaptureScreen to copy the form's pixels from the window's device context into a
        /// bitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
            int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Builds the controls, stores the database and help callback, and adds the scorecard below
        /// the two group boxes.
        /// </summary>
        public CourseDetails(Database data, MainForm.DisplayHelpFunction helpFn, COptions options)
        {
            InitializeComponent();
            DisplayHelp = helpFn;
            this.Resize += new EventHandler(this.OnResize);
            db = data;
            currentCourse = null;
            // The three rating boxes stay disabled until a tee is selected, since their values
            // always apply to the selected tees.
            SSSTextBox.Enabled = false;
            courseRatingTextBox.Enabled = false;
            slopeRatingTextBox.Enabled = false;
            
            // Placed at y 220, under the group boxes that end at y 203, and anchored on all four
            // sides so it stretches with the form.
            scorecard = new CScorecard(CScorecard.ScorecardType.CARD_DESIGN, options);
            scorecard.Location = new System.Drawing.Point(12, 220);
            scorecard.Size = new System.Drawing.Size(687, 300);
            scorecard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            scorecard.Show();
            this.Controls.Add(scorecard);
        }

        private void OnResize(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Asks for confirmation and returns the loaded course's ID on Yes, or -1 on No; it only
        /// returns the ID and deletes nothing itself. It reads currentCourse, so it expects a
        /// course to have been loaded.
        /// </summary>
        public int DeleteCourse()
        {
            int courseID = -1;
           
            DialogResult result = MessageBox.Show("Are you sure you wish to delete " + currentCourse.Name + "?",
                "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                courseID = currentCourse.CourseID;
            }
            return courseID;
        }

        /// <summary>
        /// Returns true when nothing has changed or the user answers No; only a Yes whose
        /// SaveCourse fails returns false.
        /// </summary>
        public bool PromptUserForSave()
        {
            bool success = true;

            if (changedSinceSave || scorecard.ChangedSinceSave)
            {
                DialogResult result = MessageBox.Show("This course has changed. Do you wish to save?",
                                "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    success = SaveCourse();
                }
            }
            return success;
        }


        /// <summary>
        /// Copies the form as it appears on screen into a new bitmap sized to the whole form; the
        /// caller owns the returned bitmap.
        /// </summary>
        public Bitmap CaptureScreen()
        {
            // Create a graphics object for the screen 
            Bitmap bmp = null;
            Graphics gs = this.CreateGraphics();
            // Create a bitmap and a new graphics object
            Size sz = this.Size;
            bmp = new Bitmap(sz.Width, sz.Height, gs);
            Graphics gb = System.Drawing.Graphics.FromImage(bmp);
            // Get handles to the device context and capture the image
            IntPtr hdcScreen = gs.GetHdc();
            IntPtr hdcBitmap = gb.GetHdc();
            // Copies the client area starting at its top-left corner into the bitmap's top-left
            // corner.
            BitBlt(hdcBitmap, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, hdcScreen, 0, 0, 13369376);
            // Clean up 
            gs.ReleaseHdc(hdcScreen);
            gb.ReleaseHdc(hdcBitmap);
            gs.Dispose();
            gb.Dispose();
            
            return bmp;
        }

        /// <summary>
        /// Adds one tee to both the list view and the scorecard in the same call, so the list
        /// position and the scorecard's tee position stay equal.
        /// </summary>
        private void LoadTeeData(string name, Color colour, int? sss, double? courseRating, int? slopeRating)
        {
            ListViewItem item = new ListViewItem();
            item.Text = name;
            item.ForeColor = colour;
            TeesListView.Items.Add(item);
            scorecard.AddTee(name, colour, sss, courseRating, slopeRating);
        }

        

        /// <summary>
        /// Fills every control from the course, or clears them for a new course, and always ends
        /// with no unsaved changes.
        /// </summary>
        public void LoadCourseDetails(CCourse course)
        {
            if (course != null)
            {
                NameTextBox.Text = course.Name;
                AddressTextBox.Text = course.Address;
                PhoneNoTextBox.Text = course.PhoneNo;
                HolesCheckBox.Checked = (course.NumHoles == 9);
                TeesListView.Items.Clear();
                // The list and scorecard are reset before the hole count is set and the tees are
                // added, so no tee from the previous course remains.
                scorecard.SetupListView();
                scorecard.NumHoles = course.NumHoles;
                // Tees are added in the course's own order, so list index i is stored tee i;
                // DeleteButton_Click and the rating lookups rely on this.
                foreach (CTee tee in course.tees)
                {
                    LoadTeeData(tee.Name.Trim(), tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
                }
                scorecard.ReadHoleDataFromCCourse(course);
                currentCourse = course;
            }
            else
            {
                NameTextBox.Text = "";
                AddressTextBox.Text = "";
                PhoneNoTextBox.Text = "";
                courseRatingTextBox.Text = "";
                slopeRatingTextBox.Text = "";
                SSSTextBox.Text = "";
                HolesCheckBox.Checked = false;
                currentCourse = null;
                TeesListView.Items.Clear();
                scorecard.SetupListView();
                scorecard.NumHoles = 18;
                // A new course starts with one black tee named Standard with no ratings, on 18
                // holes.
                LoadTeeData("Standard", Color.Black, null, null, null);
            }
            // Cleared last because setting the text boxes and the check box above raises their
            // change handlers, which set the flags.
            changedSinceSave = false;
            scorecard.ChangedSinceSave = false;
        }

        /// <summary>
        /// Removes holes and tees the edit has cut, with their rounds, from the database and from
        /// the course object; returns false if the user cancels a warning. The parameter is the
        /// same object as the field when called from SaveCourse, and NumHoles must still hold the
        /// old count.
        /// </summary>
        private bool DeleteUnusedHolesAndTees(CCourse currentCourse, int numHoles)
        {
            bool success = true;
            bool roundsDeleted = false;
            int targetCount = numHoles;
            // do the holes first
            if (numHoles != currentCourse.NumHoles && currentCourse.NumHoles != 0)
            {
                // A stored count of zero skips this step, so the first save of a new course asks
                // nothing here.
                success = false;
                DialogResult result = MessageBox.Show("Changing the number of holes on the course will " +
                                        "cause all previous rounds played here to be deleted. " +
                                        "Press OK to continue.",
                                        "Golf Stats Pro Warning", MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Exclamation);
                if (result == DialogResult.OK)
                {
                    // Every round on the course is deleted, whichever way the count changes.
                    db.DeleteRoundsPlayedOnCourse(currentCourse.CourseID);
                    roundsDeleted = true;
                    // Example: going from 18 to 9 with 18 holes, holes[9] is removed nine times,
                    // which drops the stored holes 10 to 18 in order; going from 9 to 18 removes
                    // nothing.
                    while (currentCourse.holes.Count > targetCount)
                    {
                        CHole hole = (CHole)currentCourse.holes[targetCount];
                        db.DeleteHole(hole.HoleID);
                        currentCourse.holes.Remove(hole);
                    }
                    success = true;
                }             
            }
            
            // The tee step runs only if the hole step was not cancelled.
            if (success)
            {
                // now the tees
                targetCount = TeesListView.Items.Count;
                // Not asked once the hole change has deleted every round on the course, as a
                // cancel here would then leave those deletions with the save stopped.
                if (currentCourse.tees.Count > targetCount && !roundsDeleted)
                {
                    DialogResult result = MessageBox.Show("Any rounds played from the deleted tee will also be deleted. " +
                                                "Press OK to continue.",
                                                "Golf Stats Pro Warning", MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Exclamation);
                    if (result != DialogResult.OK)
                    {
                        success = false;
                    }
                }
                if (success)
                {
                    // Removes stored tees past the list's count, from the end; DeleteButton_Click
                    // has already moved each deleted tee to the end, so these are the deleted
                    // ones.
                    while (currentCourse.tees.Count > targetCount)
                    {
                        CTee tee = (CTee)currentCourse.tees[targetCount];
                        db.DeleteTee(tee.TeeID);
                        db.DeleteRoundsPlayedOnTee(tee.TeeID);
                        currentCourse.tees.Remove(tee);
                    }
                }
            }
            return success;
        }

        

        /// <summary>
        /// Writes the form back to the course and the database; returns false if the name is empty,
        /// a warning is cancelled or the scorecard write fails, and in each of these cases nothing
        /// is passed to db.UpdateCourse.
        /// </summary>
        public bool SaveCourse()
        {
            bool success = false;
            bool newCourse = false;
            if (currentCourse == null)
            {
                newCourse = true;
                currentCourse = new CCourse();
            }
            // An empty name stops the save and shows the error in the else branch.
            success = (NameTextBox.Text.Length > 0);
            if (success)
            {
                int numHoles = (HolesCheckBox.Checked) ? 9 : 18;
                currentCourse.Name = NameTextBox.Text;
                currentCourse.Address = AddressTextBox.Text;
                currentCourse.PhoneNo = PhoneNoTextBox.Text;

                // Runs before NumHoles is updated, since that method compares the new count with
                // the stored one.
                success = success && DeleteUnusedHolesAndTees(currentCourse, numHoles);
                if (success)
                {
                    currentCourse.NumHoles = numHoles;
                    // The scorecard fills the course's hole data and decides whether the save may
                    // go on.
                    success = scorecard.WriteHoleDataToCCourse(currentCourse);
                }
                if (success)
                {
                    
                    // Stores the course, then raises the change event so other views can reload.
                    db.UpdateCourse(currentCourse);
                    GolfEvents.OnObjectsChangedEvent(this, EventArgs.Empty);
                    changedSinceSave = false;
                    scorecard.ChangedSinceSave = false;

                    
                    // After the first save of a new course the user may clear the form for another
                    // one.
                    if (newCourse)
                    {
                        DialogResult result = MessageBox.Show("Do you wish to continue entering new courses?",
                                "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            LoadCourseDetails(null);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("A name for the new course must be entered.", "Golf Stats Pro Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

        public void SaveCourseDetails(object sender, EventArgs e)
        {
            SaveCourse();
        }

        private void CourseDetails_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Double-clicking sets the colour of the tee under the mouse; the dialog opens even if no
        /// tee was hit, but then nothing changes.
        /// </summary>
        private void TeesDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewItem lvItem = lv.GetItemAt(e.X, e.Y);
            DialogResult result = colorDialog.ShowDialog();
            if (result == DialogResult.OK) 
            {
                if (lvItem != null)
                {
                    // Reads the three boxes so UpdateTee gets the current ratings along with the
                    // new colour; each getter shows its own message when its box is invalid.
                    int? sss = GetSSSValue();
                    double? courseRating = GetCourseRatingValue();
                    int? slopeRating = GetSlopeRatingValue();
                    // An invalid box (-1) leaves the colour and the ratings as they were.
                    if (sss != -1 && courseRating != -1 && slopeRating != -1)
                    {
                        lvItem.ForeColor = colorDialog.Color;
                        scorecard.UpdateTee(lvItem.Text, lvItem.ForeColor, lvItem.Text, sss, courseRating, slopeRating);
                        changedSinceSave = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a black tee with no ratings under the first free name of the form New Tee n.
        /// </summary>
        private void AddTeeButton_Click(object sender, EventArgs e)
        {
            ListViewItem newItem = new ListViewItem();
            bool found = true;
            int suffix = 1;
            // Example: with New Tee 1 and New Tee 2 in the list, 1 and 2 are found and New Tee 3
            // is used.
            while (found == true)
            {
                newItem.Text = "New Tee " + suffix;
                found = false;
                foreach (ListViewItem item in TeesListView.Items)
                {
                    found = found || (item.Text == newItem.Text);
                }
                suffix++;
            }
            newItem.ForeColor = Color.Black;
            TeesListView.Items.Add(newItem);
            scorecard.AddTee(newItem.Text, newItem.ForeColor, null, null, null);
            changedSinceSave = true;
        }

        /// <summary>
        /// Removes each selected tee from the list and the scorecard; the database change happens
        /// only when the course is saved.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in TeesListView.Items)
            {
                if (item.Selected)
                {
                    // saving deletes the stored tees past the list's count, so the removed tee goes last
                    int t = item.Index;
                    // Example: stored tees A, B, C and deleting B at index 1 gives A, C, B, so a
                    // save with two list items removes the stored B.
                    if (currentCourse != null && t < currentCourse.tees.Count)
                    {
                        currentCourse.tees.Add(currentCourse.tees[t]);
                        currentCourse.tees.RemoveAt(t);
                        // Each hole's tee data is reordered the same way, so per-hole tee entries
                        // stay at the same index as their tee.
                        foreach (CHole hole in currentCourse.holes)
                        {
                            hole.HoleTees.Add(hole.HoleTees[t]);
                            hole.HoleTees.RemoveAt(t);
                        }
                    }
                    scorecard.RemoveTee(item.Text);
                    TeesListView.Items.Remove(item);
                    changedSinceSave = true;
                }
            }
            // With no tee left selected, the rating boxes are cleared and disabled as in the
            // constructor.
            if (TeesListView.SelectedIndices.Count == 0)
            {
                SSSTextBox.Enabled = false;
                SSSTextBox.Text = String.Empty;
                courseRatingTextBox.Enabled = false;
                courseRatingTextBox.Text = String.Empty;
                slopeRatingTextBox.Enabled = false;
                slopeRatingTextBox.Text = String.Empty;
            }
        }

        /// <summary>
        /// Applies a chosen colour to every selected tee, carrying the current values of the three
        /// boxes with it.
        /// </summary>
        private void ColourButton_Click(object sender, EventArgs e)
        {
            if (TeesListView.SelectedItems.Count > 0)
            {
                DialogResult result = colorDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int? sss = GetSSSValue();
                    double? courseRating = GetCourseRatingValue();
                    int? slopeRating = GetSlopeRatingValue();
                    // An invalid box (-1) leaves the colour and the ratings as they were.
                    if (sss != -1 && courseRating != -1 && slopeRating != -1)
                    {
                        foreach (ListViewItem item in TeesListView.SelectedItems)
                        {
                            item.ForeColor = colorDialog.Color;
                            scorecard.UpdateTee(item.Text, item.ForeColor, item.Text, sss, courseRating, slopeRating);
                            changedSinceSave = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts editing the first selected tee's label; the new name is handled in
        /// OnTeeNameChanged.
        /// </summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            if (TeesListView.SelectedItems.Count > 0)
            {
                TeesListView.SelectedItems[0].BeginEdit();
            }
                
        }


        /// <summary>
        /// Changes the scorecard's hole count at once; holes and rounds in the database change only
        /// on save.
        /// </summary>
        private void HolesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (HolesCheckBox.Checked)
            {
                scorecard.NumHoles = 9;
            }
            else
            {
                scorecard.NumHoles = 18;
            }
            changedSinceSave = true;
        }

        /// <summary>
        /// Returns null for an empty box, the number for a whole number, or -1 after an error
        /// message for anything else.
        /// </summary>
        private int? GetSSSValue()
        {
            int? sss = null;
            if (SSSTextBox.Text.Length > 0)
            {
                
                try
                {
                    // Convert.ToInt16 throws on text that is not a whole number or is outside the
                    // Int16 range, and the catch turns both into -1.
                    sss = Convert.ToInt16(SSSTextBox.Text);
                }
                catch
                {
                    sss = -1;
                    MessageBox.Show("The Standard Scratch Score must be a whole number.", "Golf Stats Pro Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SSSTextBox.SelectAll();
                }
            }
            return sss;
        }

        /// <summary>
        /// Returns null for an empty box, the rating for a number from 60 to 80, or -1 after an
        /// error message.
        /// </summary>
        private double? GetCourseRatingValue()
        {
            double? courseRating = null;
            if (courseRatingTextBox.Text.Length > 0)
            {
                
                try
                {
                    // Parsed with the current culture; for example 72.5 passes, while 59.9 or text
                    // that is not a number gives -1.
                    courseRating = Convert.ToDouble(courseRatingTextBox.Text);
                    if (courseRating < 60.0 || courseRating > 80.0)
                    {
                        courseRating = -1.0;
                    }
                }
                catch
                {
                    courseRating = -1.0;
                }
                if (courseRating == -1)
                {
                    MessageBox.Show("The Course Rating must be between 60 and 80.", "Golf Stats Pro Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    courseRatingTextBox.SelectAll();
                }
            }
            return courseRating;
        }



        /// <summary>
        /// Returns null for an empty box, the rating for a whole number from 70 to 190, or -1 after
        /// an error message.
        /// </summary>
        private int? GetSlopeRatingValue()
        {
            int? slopeRating = null;
            if (slopeRatingTextBox.Text.Length > 0)
            {
                try
                {
                    slopeRating = Convert.ToInt16(slopeRatingTextBox.Text);
                    // Example: 113 passes; 200, 65 or 113.5 give -1.
                    if (slopeRating < 70 || slopeRating > 190)
                    {
                        slopeRating = -1;
                    }
                }
                catch
                {
                    slopeRating = -1;
                }
                if (slopeRating == -1)
                {
                    MessageBox.Show("The Slope Rating must be between 70 and 190.", "Golf Stats Pro Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    slopeRatingTextBox.SelectAll();
                }
            }
            return slopeRating;
        }

        

        /// <summary>
        /// Handles the end of a label edit; the item's Text still holds the old name here, which
        /// UpdateTee uses to find the tee in the scorecard.
        /// </summary>
        private void OnTeeNameChanged(object sender, LabelEditEventArgs e)
        {
            int? sss = GetSSSValue();
            double? courseRating = GetCourseRatingValue();
            int? slopeRating = GetSlopeRatingValue();
            // e.Label is null when the user leaves the edit without changing the text.
            if (sss != -1 && courseRating != -1 && slopeRating != -1 && e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    string oldName = TeesListView.Items[e.Item].Text;
                    Color oldColour = TeesListView.Items[e.Item].ForeColor;
                    string newName = e.Label;

                    scorecard.UpdateTee(oldName, oldColour, newName, sss, courseRating, slopeRating);
                    changedSinceSave = true;
                }
                else
                {
                    // An empty name is refused and the old one kept.
                    e.CancelEdit = true;
                }
            }
            else
            {
                // An invalid box keeps the old name, so the list and the scorecard agree.
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Any change to the name, address or phone number marks the course as unsaved.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        private void AddressTextBox_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        private void PhoneNoTextBox_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        

        private void courseRatingTextBox_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        private void slopeRatingTextBox_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        /// <summary>
        /// Hovering over the form asks for the course entry help page; the tee controls ask for the
        /// tee help page.
        /// </summary>
        private void CourseDetails_MouseHover(object sender, EventArgs e)
        {
            GolfEvents.DisplayHelpEventArgs edata = new GolfEvents.DisplayHelpEventArgs();
            edata.helpFile = "CourseEntry.htm";
            GolfEvents.OnDisplayHelpEvent(this, edata);
            
        }

        private void TeesInfo_MouseHover(object sender, EventArgs e)
        {
            GolfEvents.DisplayHelpEventArgs edata = new GolfEvents.DisplayHelpEventArgs();
            edata.helpFile = "TeesEntry.htm";
            GolfEvents.OnDisplayHelpEvent(this, edata);
        }

        /// <summary>
        /// Shows the first selected tee's stored values in the three boxes, looked up by list index
        /// in the scorecard's tee lists.
        /// </summary>
        private void TeesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TeesListView.SelectedIndices.Count > 0)
            {
                SSSTextBox.Enabled = true;
                // Only the first selected index is shown, even when several tees are selected.
                int? sss = (int?)scorecard.tees_SSS[TeesListView.SelectedIndices[0]];
                
                if (sss != null)
                {
                    SSSTextBox.Text = scorecard.tees_SSS[TeesListView.SelectedIndices[0]].ToString();
                }
                else
                {
                    SSSTextBox.Text = String.Empty;
                }
                
                courseRatingTextBox.Enabled = true;
                double? courseRating = (double?)scorecard.tees_courseRatings[TeesListView.SelectedIndices[0]];
                if (courseRating != null)
                {
                    // Setting this text raises courseRatingTextBox_TextChanged, so selecting a tee
                    // also sets changedSinceSave.
                    courseRatingTextBox.Text = scorecard.tees_courseRatings[TeesListView.SelectedIndices[0]].ToString();
                }
                else
                {
                    courseRatingTextBox.Text = String.Empty;
                }

                slopeRatingTextBox.Enabled = true;
                int? slopeRating = (int?)scorecard.tees_slopeRatings[TeesListView.SelectedIndices[0]];
                if (slopeRating != null)
                {
                    slopeRatingTextBox.Text = scorecard.tees_slopeRatings[TeesListView.SelectedIndices[0]].ToString();
                }
                else
                {
                    slopeRatingTextBox.Text = String.Empty;
                }
                
            }
            else
            {
                SSSTextBox.Text = String.Empty;
                SSSTextBox.Enabled = false;
                courseRatingTextBox.Text = String.Empty;
                courseRatingTextBox.Enabled = false;
                slopeRatingTextBox.Enabled = false;
                slopeRatingTextBox.Text = String.Empty;
            }
        }

        /// <summary>
        /// Validates the field being left first, then the other two, once each. The update is
        /// applied to every selected tee only when none of the three is invalid (-1).
        /// </summary>
        private void SSSTextBox_Leave(object sender, EventArgs e)
        {
            int? sss = GetSSSValue();
            double? courseRating = GetCourseRatingValue();
            int? slopeRating = GetSlopeRatingValue();
            if (sss != -1 && courseRating != -1 && slopeRating != -1 && TeesListView.SelectedIndices.Count > 0)
            {

                // Each selected tee gets the same three values.
                foreach (ListViewItem item in TeesListView.Items)
                {
                    if (item.Selected)
                    {
                        string oldName = item.Text;
                        Color oldColour = item.ForeColor;

                        scorecard.UpdateTee(oldName, oldColour, oldName, sss, courseRating, slopeRating);
                        changedSinceSave = true;
                    }
                }
                
            }
        }

        /// <summary>
        /// Same pattern as SSSTextBox_Leave. An invalid value (-1) blocks the update for all
        /// selected tees.
        /// </summary>
        private void courseRatingTextBox_Leave(object sender, EventArgs e)
        {
            // The course rating box is validated first here, then the other two.
            double? courseRating = GetCourseRatingValue();
            int? sss = GetSSSValue();
            int? slopeRating = GetSlopeRatingValue();
            if (sss != -1 && courseRating != -1 && slopeRating != -1 && TeesListView.SelectedIndices.Count > 0)
            {

                foreach (ListViewItem item in TeesListView.Items)
                {
                    if (item.Selected)
                    {
                        string oldName = item.Text;
                        Color oldColour = item.ForeColor;

                        scorecard.UpdateTee(oldName, oldColour, oldName, sss, courseRating, slopeRating);
                        changedSinceSave = true;
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern as SSSTextBox_Leave with the slope box checked first; one invalid value
        /// stops the update for every selected tee.
        /// </summary>
        private void slopeRatingTextBox_Leave(object sender, EventArgs e)
        {
            int? slopeRating = GetSlopeRatingValue();
            int? sss = GetSSSValue();
            double? courseRating = GetCourseRatingValue();
            if (sss != -1 && courseRating != -1 && slopeRating != -1 && TeesListView.SelectedIndices.Count > 0)
            {

                foreach (ListViewItem item in TeesListView.Items)
                {
                    if (item.Selected)
                    {
                        string oldName = item.Text;
                        Color oldColour = item.ForeColor;

                        scorecard.UpdateTee(oldName, oldColour, oldName, sss, courseRating, slopeRating);
                        changedSinceSave = true;
                    }
                }

            }
        }

        
       
    }
}
