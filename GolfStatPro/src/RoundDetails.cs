/*
 * Provides the screen for entering a new golf round or editing an existing one, with player,
 * course, tee, date, stroke-info options, clubs in the bag and notes, plus a CScorecard control
 * for the hole-by-hole data. The constructor fills the player and course combo boxes from lists
 * passed in by the caller, and LoadRoundDetails then either copies a CRound into the controls or
 * resets them from the option defaults. Selection handlers fetch the chosen player or course from
 * the database and push the settings into the scorecard. Edits set changedSinceSave, and together
 * with the scorecard's own flag this decides whether PromptUserForSave asks before leaving.
 * SaveRound copies the controls into currentRound, may recalculate the player's handicap, and
 * writes the round and player back to the database.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace GolfStatPro
{
	public class RoundDetails : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox PlayerComboBox;
		private System.Windows.Forms.ComboBox CourseComboBox;
		private System.Windows.Forms.ComboBox TeeComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker StartDateTimePicker;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown HolesPlayedUpDown;
		private System.Windows.Forms.Label HolesPlayedLabel;
		private System.Windows.Forms.CheckBox HandicapCheckBox;
		private System.Windows.Forms.TextBox CommentsTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListView StrokeInfoListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.GroupBox gbClubsInBag;
		private System.Windows.Forms.Button BtnSelectClubsInBag;

		/// <summary>
		/// Score-entry grid that holds the per-hole data; it is created in code rather than in
		/// InitializeComponent and is rebuilt whenever the course or tee layout changes.
		/// </summary>
		private CScorecard scorecard;
		private Database db;
		/// <summary>
		/// Null while a new round is being entered; SaveRound creates it on first save and keeps
		/// it, so later saves update the same round.
		/// </summary>
		private CRound currentRound;
		private CCourse selectedCourse;
		private COptions currentOptions;
		private MainForm.DisplayHelpFunction DisplayHelp;
		/// <summary>
		/// Tells OnSelectedTeeChanged whether the tee changed because the course's hole count
		/// changed (true: rebuild the scorecard) or because the user picked another tee (false:
		/// just update the tee).
		/// </summary>
		private bool initialising;
		/// <summary>
		/// Name/ID pairs (CStringIDPair) that map the combo box text back to a database ID; lookups
		/// match on the displayed name.
		/// </summary>
		private ArrayList players;
		private ArrayList courses;
		/// <summary>
		/// Indices into Constants.ClubStrings; negative entries are skipped when the labels are
		/// drawn.
		/// </summary>
		private ArrayList clubsInBag;
		/// <summary>
		/// Covers edits to the header controls only; hole data edits are tracked by
		/// scorecard.ChangedSinceSave.
		/// </summary>
		private bool changedSinceSave;

		public RoundDetails(Database data, MainForm.DisplayHelpFunction helpFn, COptions options, ArrayList playersList, ArrayList coursesList)
		{
			// Kept true while the controls are built, then cleared at the end of the constructor.
			initialising = true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			db = data;
			DisplayHelp = helpFn;

			currentRound = null;
			currentOptions = options;
			clubsInBag = options.Defaults_ClubsInBag;

			// register for resize events
			this.Resize += new System.EventHandler(this.OnResize);

			// The scorecard sits below the header controls and is anchored on all four sides, so
			// it grows with the form.
			scorecard = new CScorecard (CScorecard.ScorecardType.SCORE_ENTRY, options);
			scorecard.Location = new System.Drawing.Point (12, 190);
			scorecard.Size = new System.Drawing.Size (687, 330);
			scorecard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			scorecard.Show();
			this.Controls.Add (scorecard);

			// copy the field here - reading it from the database each time we use the RoundDetails screen is time consuming
			players = playersList;
			courses = coursesList;
			// Setting SelectedIndex to 0 in FillComboBox fires the player and course handlers
			// right away, so a course is selected and its tees are filled before LoadRoundDetails
			// runs; the tee handler is not attached yet at this point.
			FillComboBox (PlayerComboBox, players);
			FillComboBox (CourseComboBox, courses);

			// The holes-played box stays hidden, but the course handler still sets it to the
			// course's hole count and SaveRound reads it.
			HolesPlayedUpDown.Enabled = false;
			HolesPlayedUpDown.Visible = false;
			HolesPlayedLabel.Visible = false;
			initialising = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Fairway Drive");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Tee-Off Club");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Sand Shots");
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Rough Shots");
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Drops");
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Putts");
			this.PlayerComboBox = new System.Windows.Forms.ComboBox();
			this.CourseComboBox = new System.Windows.Forms.ComboBox();
			this.TeeComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.HolesPlayedUpDown = new System.Windows.Forms.NumericUpDown();
			this.HolesPlayedLabel = new System.Windows.Forms.Label();
			this.HandicapCheckBox = new System.Windows.Forms.CheckBox();
			this.CommentsTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.StrokeInfoListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.gbClubsInBag = new System.Windows.Forms.GroupBox();
			this.BtnSelectClubsInBag = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.HolesPlayedUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// PlayerComboBox
			// 
			this.PlayerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PlayerComboBox.FormattingEnabled = true;
			this.PlayerComboBox.Location = new System.Drawing.Point(12, 27);
			this.PlayerComboBox.Name = "PlayerComboBox";
			this.PlayerComboBox.Size = new System.Drawing.Size(121, 21);
			this.PlayerComboBox.TabIndex = 0;
			this.PlayerComboBox.SelectedIndexChanged += new System.EventHandler(this.PlayerComboBox_SelectedIndexChanged);
			// 
			// CourseComboBox
			// 
			this.CourseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CourseComboBox.FormattingEnabled = true;
			this.CourseComboBox.Location = new System.Drawing.Point(12, 67);
			this.CourseComboBox.Name = "CourseComboBox";
			this.CourseComboBox.Size = new System.Drawing.Size(121, 21);
			this.CourseComboBox.TabIndex = 1;
			this.CourseComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedCourseChanged);
			// 
			// TeeComboBox
			// 
			this.TeeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TeeComboBox.FormattingEnabled = true;
			this.TeeComboBox.Location = new System.Drawing.Point(12, 107);
			this.TeeComboBox.Name = "TeeComboBox";
			this.TeeComboBox.Size = new System.Drawing.Size(121, 21);
			this.TeeComboBox.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Player";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Course";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 91);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Tee";
			// 
			// StartDateTimePicker
			// 
			this.StartDateTimePicker.Location = new System.Drawing.Point(151, 27);
			this.StartDateTimePicker.Name = "StartDateTimePicker";
			this.StartDateTimePicker.Size = new System.Drawing.Size(225, 20);
			this.StartDateTimePicker.TabIndex = 6;
			this.StartDateTimePicker.ValueChanged += new System.EventHandler(this.StartDateTimePicker_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(148, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(30, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Date";
			// 
			// HolesPlayedUpDown
			// 
			this.HolesPlayedUpDown.Location = new System.Drawing.Point(151, 28);
			this.HolesPlayedUpDown.Maximum = new decimal(new int[] {
			18,
			0,
			0,
			0});
			this.HolesPlayedUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.HolesPlayedUpDown.Name = "HolesPlayedUpDown";
			this.HolesPlayedUpDown.Size = new System.Drawing.Size(120, 20);
			this.HolesPlayedUpDown.TabIndex = 10;
			this.HolesPlayedUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// HolesPlayedLabel
			// 
			this.HolesPlayedLabel.AutoSize = true;
			this.HolesPlayedLabel.Location = new System.Drawing.Point(148, 12);
			this.HolesPlayedLabel.Name = "HolesPlayedLabel";
			this.HolesPlayedLabel.Size = new System.Drawing.Size(69, 13);
			this.HolesPlayedLabel.TabIndex = 11;
			this.HolesPlayedLabel.Text = "Holes Played";
			// 
			// HandicapCheckBox
			// 
			this.HandicapCheckBox.AutoSize = true;
			this.HandicapCheckBox.Location = new System.Drawing.Point(12, 145);
			this.HandicapCheckBox.Name = "HandicapCheckBox";
			this.HandicapCheckBox.Size = new System.Drawing.Size(141, 17);
			this.HandicapCheckBox.TabIndex = 12;
			this.HandicapCheckBox.Text = "Count towards handicap";
			this.HandicapCheckBox.UseVisualStyleBackColor = true;
			this.HandicapCheckBox.CheckedChanged += new System.EventHandler(this.HandicapCheckBox_CheckedChanged);
			// 
			// CommentsTextBox
			// 
			this.CommentsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.CommentsTextBox.Location = new System.Drawing.Point(511, 28);
			this.CommentsTextBox.Multiline = true;
			this.CommentsTextBox.Name = "CommentsTextBox";
			this.CommentsTextBox.Size = new System.Drawing.Size(189, 144);
			this.CommentsTextBox.TabIndex = 14;
			this.CommentsTextBox.TextChanged += new System.EventHandler(this.CommentsTextBox_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(508, 12);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(89, 13);
			this.label7.TabIndex = 15;
			this.label7.Text = "Notes/Comments";
			// 
			// StrokeInfoListView
			// 
			this.StrokeInfoListView.CheckBoxes = true;
			this.StrokeInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.StrokeInfoListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listViewItem1.StateImageIndex = 0;
			listViewItem2.StateImageIndex = 0;
			listViewItem3.StateImageIndex = 0;
			listViewItem4.StateImageIndex = 0;
			listViewItem5.StateImageIndex = 0;
			listViewItem6.StateImageIndex = 0;
			this.StrokeInfoListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			listViewItem1,
			listViewItem2,
			listViewItem3,
			listViewItem4,
			listViewItem5,
			listViewItem6});
			this.StrokeInfoListView.Location = new System.Drawing.Point(394, 27);
			this.StrokeInfoListView.Name = "StrokeInfoListView";
			this.StrokeInfoListView.Size = new System.Drawing.Size(108, 145);
			this.StrokeInfoListView.TabIndex = 17;
			this.StrokeInfoListView.UseCompatibleStateImageBehavior = false;
			this.StrokeInfoListView.View = System.Windows.Forms.View.List;
			this.StrokeInfoListView.MouseHover += new System.EventHandler(this.StrokeInfoListView_MouseHover);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Stroke Info";
			this.columnHeader1.Width = 200;
			// 
			// gbClubsInBag
			// 
			this.gbClubsInBag.Location = new System.Drawing.Point(151, 66);
			this.gbClubsInBag.Name = "gbClubsInBag";
			this.gbClubsInBag.Size = new System.Drawing.Size(225, 73);
			this.gbClubsInBag.TabIndex = 18;
			this.gbClubsInBag.TabStop = false;
			this.gbClubsInBag.Text = "Clubs In Bag";
			// 
			// BtnSelectClubsInBag
			// 
			this.BtnSelectClubsInBag.Location = new System.Drawing.Point(283, 145);
			this.BtnSelectClubsInBag.Name = "BtnSelectClubsInBag";
			this.BtnSelectClubsInBag.Size = new System.Drawing.Size(93, 23);
			this.BtnSelectClubsInBag.TabIndex = 19;
			this.BtnSelectClubsInBag.Text = "Change Clubs";
			this.BtnSelectClubsInBag.UseVisualStyleBackColor = true;
			this.BtnSelectClubsInBag.Click += new System.EventHandler(this.BtnSelectClubsInBag_Click);
			// 
			// RoundDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(50, 50);
			this.ClientSize = new System.Drawing.Size(712, 532);
			this.Controls.Add(this.BtnSelectClubsInBag);
			this.Controls.Add(this.gbClubsInBag);
			this.Controls.Add(this.StrokeInfoListView);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.CommentsTextBox);
			this.Controls.Add(this.HandicapCheckBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.StartDateTimePicker);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.TeeComboBox);
			this.Controls.Add(this.CourseComboBox);
			this.Controls.Add(this.PlayerComboBox);
			this.Controls.Add(this.HolesPlayedLabel);
			this.Controls.Add(this.HolesPlayedUpDown);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "RoundDetails";
			this.Text = "RoundDetails";
			this.Load += new System.EventHandler(this.RoundDetails_Load);
			this.MouseHover += new System.EventHandler(this.RoundDetails_MouseHover);
			((System.ComponentModel.ISupportInitialize)(this.HolesPlayedUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void OnResize (object sender, System.EventArgs e)
		{
		}
    
		/// <summary>
		/// The first six values match the order of the items in StrokeInfoListView, which
		/// StrokeInfoChecked relies on when it maps an item index to a scorecard property.
		/// </summary>
		public enum FullStrokeData
		{
			FAIRWAY_DRIVE,
			TEE_OFF_CLUB,
			SAND,
			ROUGH,
			DROPS,
			PUTTS,
			SCORE = 7,
			NETSCORE = 8
		};

		/// <summary>
		/// Only asks for confirmation: it returns the current round's ID when the user answers Yes
		/// and -1 otherwise, and leaves the deletion to the caller. currentRound must not be null
		/// when the user confirms.
		/// </summary>
		public int DeleteRound()
		{
			// find the index of the current round in the list of rounds
			int roundID = -1;
			DialogResult result = MessageBox.Show ("Are you sure you wish to delete this round?", "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == System.Windows.Forms.DialogResult.Yes)
			{
				roundID = currentRound.RoundID;
			}
			return roundID;
		}

		/// <summary>
		/// Returns true when nothing has changed or when the user declines to save; only a Yes
		/// answer makes the result depend on SaveRound.
		/// </summary>
		public bool PromptUserForSave()
		{
			bool result = true;

			// if nothing has changed, return success
			if ((changedSinceSave == true) || (scorecard.ChangedSinceSave == true))
			{
				DialogResult askSave = MessageBox.Show ("This round has changed. Do you wish to save?", "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (askSave == System.Windows.Forms.DialogResult.Yes)
				{
					result = SaveRound();
				}				
			}
			
			return result;
		}

		/// <summary>
		/// Copies the form's client area from its on-screen device context into a new bitmap
		/// through GDI BitBlt; the caller owns the returned bitmap.
		/// </summary>
		public Bitmap CaptureScreen()
		{
			Bitmap myImage = null;
			Graphics g = this.CreateGraphics();
			Size s = this.Size;
 
			myImage = new Bitmap (s.Width, s.Height, g);
 
			Graphics memoryGraphics = Graphics.FromImage(myImage);
			// Both device-context handles are released before the Graphics objects are disposed.
			IntPtr dc1 = g.GetHdc();
			IntPtr dc2 = memoryGraphics.GetHdc();
 
			BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, 13369376);
 
			g.ReleaseHdc(dc1);
			memoryGraphics.ReleaseHdc(dc2);
			g.Dispose();
			memoryGraphics.Dispose();
			return myImage;
		}

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern long BitBlt(IntPtr hdcDest,
			int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		/// <summary>
		/// Adds one small label per club to the group box, seven to a row, 30 pixels apart and 20
		/// pixels between rows. For example, the first club goes at (10,24), the second at (40,24)
		/// and the seventh at (190,24); after the seventh, x becomes 8, so (x-1)%7 is 0 and the
		/// eighth club wraps to (10,44).
		/// </summary>
		private void LoadClubsInBag (ArrayList clubs)
		{
			// bag clubs
			int x = 1;
			int xPos = 10;
			int yPos = 24;

			clubsInBag = clubs;

			foreach (int num in clubs)
			{
				if (num >= 0)
				{
					Label l1 = new Label();
					l1.Font = new Font ("Times New Roman", 8);
					l1.Size = new Size (30, 15);
					l1.Location = new Point (xPos, yPos);
					l1.Text = Constants.ClubStrings[num];
					gbClubsInBag.Controls.Add (l1);

					x++;
					xPos = 10 + 
						(x-1) % 7 * 30;
					if ((x-1)%7 ==0)
						yPos += 20;
				}
			}
		}
		/// <summary>
		/// Opens the club picker on the current list; only OK replaces the list, updates the
		/// scorecard and redraws the labels.
		/// </summary>
		private void BtnSelectClubsInBag_Click(object sender, System.EventArgs e)
		{
			RoundClubsSelectionForm form = new RoundClubsSelectionForm (clubsInBag);
			// show the form
			DialogResult result = form.ShowDialog();
			if (result == DialogResult.OK)
			{
				clubsInBag = form.clubsList;
				scorecard.ClubsInBag = clubsInBag;
				// reset and load the clubs controls
				foreach (Control label in new ArrayList (gbClubsInBag.Controls)) label.Dispose ();
				gbClubsInBag.Controls.Clear();
				LoadClubsInBag (clubsInBag);
			}
		}

		/// <summary>
		/// Checking the items raises ItemChecked, so once StrokeInfoChecked is attached this also
		/// marks the round as changed; the scorecard is set directly as well, so it is updated even
		/// before the handler is attached.
		/// </summary>
		private void SetStrokeInfoDefaults (COptions options)
		{
			StrokeInfoListView.Items[0].Checked = options.Defaults_FairwayDrive;
			scorecard.FairwayDrive = options.Defaults_FairwayDrive;
			StrokeInfoListView.Items[1].Checked = options.Defaults_TeeOffClub;
			scorecard.TeeOffClub = options.Defaults_TeeOffClub;
			StrokeInfoListView.Items[2].Checked = options.Defaults_SandShots;
			scorecard.SandShots = options.Defaults_SandShots;
			StrokeInfoListView.Items[3].Checked = options.Defaults_RoughShots;
			scorecard.RoughShots = options.Defaults_RoughShots;
			StrokeInfoListView.Items[4].Checked = options.Defaults_Drops;
			scorecard.Drops = options.Defaults_Drops;
			StrokeInfoListView.Items[5].Checked = options.Defaults_Putts;
			scorecard.Putts = options.Defaults_Putts;
						
			HandicapCheckBox.Checked = options.Defaults_CountToHandicap;
		}

		/// <summary>
		/// Expects at least one entry, because selecting index 0 on an empty combo box throws.
		/// </summary>
		private void FillComboBox (System.Windows.Forms.ComboBox combo, ArrayList data)
		{
			foreach (CStringIDPair content in data)
			{
				combo.Items.Add (content.mString);
			}
			combo.SelectedIndex = 0;
		}
		/// <summary>
		/// Clearing the items first means that setting index 0 always counts as a change, so
		/// OnSelectedTeeChanged runs every time once it is attached.
		/// </summary>
		private void FillTeesComboBox (ArrayList tees)
		{
			TeeComboBox.Items.Clear();
			foreach (CTee tee in tees)
			{
				TeeComboBox.Items.Add (tee.Name);
			}
			TeeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// A non-null round fills every control and the scorecard from that round; null resets the
		/// form for a new round on the course and tee that are currently selected, using the option
		/// defaults.
		/// </summary>
		public void LoadRoundDetails (CRound round)
		{
			// if we are editing an existing round
			if (round != null)
			{
				// The scorecard has to be rebuilt in this order: list view, hole count, tee, hole
				// data, stroke-info rows, and then the round's scores.
				scorecard.SetupListView();
				scorecard.NumHoles = round.Course.NumHoles;
			
				foreach (CTee tee in round.Course.tees)
				{
					if (tee.TeeID == round.Tee.TeeID)
					{
						scorecard.AddTee (tee.Name.Trim(), tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
						break;
					}
				}
			
				clubsInBag = round.BagClubs;
				LoadClubsInBag (clubsInBag);
				scorecard.ClubsInBag = clubsInBag;
			
				selectedCourse = round.Course;
			
				scorecard.ReadHoleDataFromCCourse (round.Course, round.Tee.Name);
				scorecard.AddStrokeInfoRows();

				scorecard.ReadRoundHoleDataFromCRound (round);
			
				// Changing these selections can fire the player and course handlers, and the
				// course handler may apply the default stroke info; SetStrokeInfo runs afterwards,
				// so the round's own settings are what remain.
				PlayerComboBox.SelectedItem = round.Player.Forename + " " + round.Player.Surname;
				CourseComboBox.SelectedItem = round.Course.Name;
				TeeComboBox.SelectedItem = round.Tee.Name;
				CommentsTextBox.Text = round.Notes;
				StartDateTimePicker.Value = round.StartTime;
				HolesPlayedUpDown.Value = (decimal)round.HolesPlayed;
				HandicapCheckBox.Checked = round.CountToHandicap;
			
				currentRound = round;
			
				SetStrokeInfo (round);
			}
			else
			{
				// clear the fields
				CommentsTextBox.Text = "";
				StartDateTimePicker.Value = System.DateTime.Now;

				currentRound = null;

				foreach (Control label in new ArrayList (gbClubsInBag.Controls)) label.Dispose ();
				gbClubsInBag.Controls.Clear();
				LoadClubsInBag (currentOptions.Defaults_ClubsInBag);

				scorecard.SetupListView();
				// Relies on selectedCourse and the tee selection that the course handler set up
				// when the constructor filled the combo boxes.
				scorecard.NumHoles = selectedCourse.NumHoles;
			
				foreach (CTee tee in selectedCourse.tees)
				{
					if (tee.Name == TeeComboBox.SelectedItem.ToString())
					{
						scorecard.AddTee (tee.Name, tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
						break;
					}
				}

				// sets all fields to empty and creates combobox items
				scorecard.ReadHoleDataFromCCourse (selectedCourse, TeeComboBox.SelectedItem.ToString());

				scorecard.ClubsInBag = clubsInBag;
				
				scorecard.AddStrokeInfoRows();

				SetStrokeInfoDefaults (currentOptions);
			}
			// Both handlers are attached here rather than in the constructor, so the loading steps
			// above run without triggering them.
			StrokeInfoListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(StrokeInfoChecked);

			TeeComboBox.SelectedIndexChanged += new EventHandler(OnSelectedTeeChanged);

			// changing the values is implicit in the loading of the round
			changedSinceSave = false;
			scorecard.ChangedSinceSave = false;
		}

		private void RoundDetails_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Finds the course ID by name (the last match wins, and -1 is used if nothing matches),
		/// loads the full course, and sets the holes-played box to its hole count. If the hole
		/// count differs from the previous course (0 on the first call), the tee list is refilled
		/// with initialising set so the tee handler rebuilds the scorecard. Otherwise only the tees
		/// and the stroke-info defaults are reset.
		/// </summary>
		private void OnSelectedCourseChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;
			int courseID = -1;
			// store the num of holes for the selected course - we want to retrieve the info from the db on each course change event
			int selectedCourseNumHoles = (selectedCourse == null ? 0 : selectedCourse.NumHoles);
			
			foreach (CStringIDPair item in courses)
			{
				if (item.mString == cb.SelectedItem.ToString())
				{
					courseID = item.mID;
				}
			}

			// get the course details
			selectedCourse = db.GetCourse (courseID);
  
			// update the holes played box
			HolesPlayedUpDown.Maximum = selectedCourse.NumHoles;
			HolesPlayedUpDown.Value = selectedCourse.NumHoles;
			
			if (selectedCourseNumHoles != selectedCourse.NumHoles)
			{
				// if the course has a different num of holes, the course has changed
				initialising = true;
				FillTeesComboBox (selectedCourse.tees);
				initialising = false;
			}
			else
			{
				// fill the tees combobox
				FillTeesComboBox (selectedCourse.tees);
							
				// reset and set defaults
				ResetStrokeInfo (currentOptions);
				SetStrokeInfoDefaults (currentOptions);
			}
			
			changedSinceSave = true;
		}

		/// <summary>
		/// Looks up the player by name, fetches the player from the database, and passes their
		/// handicap to the scorecard.
		/// </summary>
		private void PlayerComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;
			int playerID = -1;
			
			foreach (CStringIDPair item in players)
			{
				if (item.mString == cb.SelectedItem.ToString())
				{
					playerID = item.mID;
				}
			}

			CPlayer player = db.GetPlayer (playerID);

			scorecard.PlayerHandicap = player.Handicap;
			changedSinceSave = true;
		}

		/// <summary>
		/// With initialising set, it rebuilds the whole scorecard for the new hole layout and
		/// reapplies the stroke-info defaults; otherwise it only changes the tee shown on the
		/// existing scorecard and updates its fairway-drive check boxes.
		/// </summary>
		private void OnSelectedTeeChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;

			// if the Tee changed because we are switching from a course with different num holes, we just want 
			// to redraw the scorecard on the screen, retaining the info where possible 
			if ( initialising )
			{
				// sets all fields to empty and creates combobox items
				scorecard.SetupListView();
				scorecard.NumHoles = selectedCourse.NumHoles;

				foreach (CTee tee in selectedCourse.tees)
				{
					if (tee.Name == cb.SelectedItem.ToString())
					{
						scorecard.AddTee (tee.Name, tee.TeeColour, tee.StandardScratchScore, tee.CourseRating, tee.SlopeRating);
						break;
					}
				}

				scorecard.ReadHoleDataFromCCourse (selectedCourse, cb.SelectedItem.ToString());

				scorecard.AddStrokeInfoRows();

				ResetStrokeInfo (currentOptions);

				// reset and set defaults
				SetStrokeInfoDefaults (currentOptions);
			}
			else // we are changing round info, not the tees
			{
				// update the selected tee
				scorecard.UpdateSelectedTee (selectedCourse, cb.SelectedItem.ToString());
				scorecard.UpdateFairwayDriveCheckBoxesForTee (selectedCourse, cb.SelectedItem.ToString());
			}
			changedSinceSave = true;
		}

		/// <summary>
		/// Removes hole scores beyond the number of holes played, from both the database and the
		/// round. The loop always takes the element at index num, because each removal shifts the
		/// later ones down: 18 scores with 9 holes played removes index 9 nine times.
		/// </summary>
		private void DeleteUnusedHoles(CRound round)
		{
			int num = round.HolesPlayed;
			while (round.holes.Count > num)
			{
				CHoleScore obj = (CHoleScore)round.holes[num];
            db.DeleteHoleScore(obj.HoleScoreID);
            round.holes.Remove(obj);
			}
		}

		/// <summary>
		/// Returns the result of writing the scorecard into the round; the database is only updated
		/// when that succeeds. For a new round that saves, the user may choose to clear the form
		/// for another entry.
		/// </summary>
		public bool SaveRound()
		{
			bool result = false;
			// if we don't have a currentround we are adding a new one, otherwise saving changes
			bool boolNewRound = false;
			if (currentRound == null)
			{
				// get a new round ID from the database and put into an entry
				boolNewRound = true;
				currentRound = new CRound();
			}

			// set the player and the course 
			foreach (CStringIDPair item in players)
			{
				if (item.mString == PlayerComboBox.SelectedItem.ToString())
				{
					currentRound.Player = db.GetPlayer (item.mID);
				}
			}
			currentRound.Course = selectedCourse;

			// set the tee
			currentRound.Tee = selectedCourse.GetTee (TeeComboBox.SelectedItem.ToString());

			// set the num holes played
			currentRound.HolesPlayed = (int)HolesPlayedUpDown.Value;

			// set the StrokeInfo fields
			currentRound.FairwayDrive = StrokeInfoListView.Items[0].Checked;
			currentRound.TeeOffClub = StrokeInfoListView.Items[1].Checked;
			currentRound.SandShots = StrokeInfoListView.Items[2].Checked;
			currentRound.RoughShots = StrokeInfoListView.Items[3].Checked;
			currentRound.Drops = StrokeInfoListView.Items[4].Checked;
			currentRound.Putts = StrokeInfoListView.Items[5].Checked;

			// set times
			currentRound.StartTime = StartDateTimePicker.Value;
			// The end time is set to the start time.
			currentRound.EndTime = StartDateTimePicker.Value;
			
			// other info
			currentRound.CountToHandicap = HandicapCheckBox.Checked;
			currentRound.Notes = CommentsTextBox.Text;
			currentRound.BagClubs = clubsInBag;

			// we must have already gotten the round - we want to check and delete hole scores that are no longer being used
			DeleteUnusedHoles (currentRound);

			// save the hole scores
			result = scorecard.WriteRoundHoleDataToCRound(currentRound, selectedCourse);

			// set the player's handicap to the current handicap before we alter it
			currentRound.OldHandicap = currentRound.Player.Handicap;

			// if we failed to calculate the hole data, we we didn't say that the round data was wanted, or
			// we didn't play 18 holes, there's no point calculating a new handicap.
			if (result && (currentRound.CountToHandicap) && (currentRound.Course.NumHoles == 18))
			{
				// recalculate the handicap
				COptions options = new COptions();
				db.GetOptions (options);
				int[] par = new int[currentRound.Course.NumHoles];
				int[] resultScores = new int[currentRound.Course.NumHoles];

				// we must get the tee details
				int x = 0;
				foreach (CTee tee in currentRound.Course.tees)
				{
					if (tee.TeeID == currentRound.Tee.TeeID)
						break;
					x++;
				}
				for (int i=0; i<currentRound.Course.NumHoles; i++)
				{
					par[i] = (((CHoleTee)(((CHole)(currentRound.Course.holes[i])).HoleTees[x])).Par);
					resultScores[i] = (((CHoleScore)(currentRound.holes[i])).Score);
				}
				
				// if we count to the english handicap and we have scratch score entered
				if (options.HandicapSystem == Constants.HandicapType.English)
				{
					// Uses the tee's standard scratch score when one is entered, and falls back to
					// the tee's par otherwise.
					int scratchScore = (currentRound.Tee.StandardScratchScore != null ? (int)currentRound.Tee.StandardScratchScore : currentRound.Tee.Par);
					currentRound.NewHandicap = CHandicap.CalculateNewUKHandicap (currentRound.Player.PlayerID,
																			currentRound.TotalScore,
																			currentRound.OldHandicap,
																			resultScores,
																			par,
																			scratchScore);

					if ((currentRound.NewHandicap == CHandicap.InvalidHandicap) && (currentRound.NewHandicap != null))
					{
						// display a warning
						MessageBox.Show ("Unable to calculate new player handicap. No Standard Scratch Score entered for this course.", "Golf Stats Pro Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						// set the new handicap to the old handicap because the round is still valid to save
						currentRound.NewHandicap = currentRound.OldHandicap;
					}
					else
					{
						currentRound.Player.Handicap = currentRound.NewHandicap;
					}
				}
				else if (options.HandicapSystem == Constants.HandicapType.US)
				{
					// if we count to the us handicap system and have the course and slope ratings
					currentRound.NewHandicap = CHandicap.CalculateNewUSHandicap (currentRound.Player.PlayerID,
						currentRound.TotalScore,
						currentRound.OldHandicap,
						resultScores,
						par,
						currentRound.Tee.CourseRating,
						currentRound.Tee.SlopeRating);

					if ((currentRound.NewHandicap == CHandicap.InvalidHandicap) && (currentRound.NewHandicap != null))
					{
						// display a warning
						MessageBox.Show ("Course Rating and Slope Rating values must be entered for the course in order for handicaps to be calculated.", "Golf Stats Pro Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						// set the new handicap to the old handicap because the round is still valid to save
						currentRound.NewHandicap = currentRound.OldHandicap;
					}
					else
					{
						currentRound.Player.Handicap = currentRound.NewHandicap;
					}
				}
			}
			else
			{
				// Rounds that do not count, or are not 18 holes, record the player's current
				// handicap as the new one.
				currentRound.NewHandicap = currentRound.Player.Handicap;
			}
			
			// only save the round if everything has worked and there are no errors
			if (result)
			{
				db.UpdateRound (currentRound);

				// The player is written too, because the handicap calculation above may have
				// changed it.
				db.UpdatePlayer (currentRound.Player);

				// fire the database container changed event to update the display
				GolfEvents.OnObjectsChangedEvent (this, EventArgs.Empty);
				// we have saved, so the round has not changed since save
				changedSinceSave = false;
				scorecard.ChangedSinceSave = false;
				if (boolNewRound == true)
				{
					DialogResult askResult = MessageBox.Show ("Do you wish to continue entering new rounds?", "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (askResult == System.Windows.Forms.DialogResult.Yes)
					{
						// clear the fields
						LoadRoundDetails (null);
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Event-handler wrapper that discards SaveRound's result.
		/// </summary>
		public void SaveRoundDetails(object sender, System.EventArgs e)
		{
			SaveRound();
		}

		/// <summary>
		/// Keeps the list view and the scorecard in step with the saved round's stroke-info
		/// settings.
		/// </summary>
		private void SetStrokeInfo (CRound round)
		{
			StrokeInfoListView.Items[0].Checked = round.FairwayDrive;
			scorecard.FairwayDrive = round.FairwayDrive;
			StrokeInfoListView.Items[1].Checked = round.TeeOffClub;
			scorecard.TeeOffClub = round.TeeOffClub;
			StrokeInfoListView.Items[2].Checked = round.SandShots;
			scorecard.SandShots = round.SandShots;
			StrokeInfoListView.Items[3].Checked = round.RoughShots;
			scorecard.RoughShots = round.RoughShots;
			StrokeInfoListView.Items[4].Checked = round.Drops;
			scorecard.Drops = round.Drops;
			StrokeInfoListView.Items[5].Checked = round.Putts;
			scorecard.Putts = round.Putts;
		}
		/// <summary>
		/// Sets every stroke-info flag on the scorecard to null; the options argument is not read.
		/// </summary>
		private void ResetStrokeInfo (COptions options)
		{
			scorecard.FairwayDrive = null;
			scorecard.TeeOffClub = null;
			scorecard.SandShots = null;
			scorecard.RoughShots = null;
			scorecard.Drops = null;
			scorecard.Putts = null;
		}

		/// <summary>
		/// Maps the checked item's index through FullStrokeData to the matching scorecard property,
		/// for example index 5 goes to Putts.
		/// </summary>
		private void StrokeInfoChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (e.Item.Index == (int)FullStrokeData.FAIRWAY_DRIVE)
			{
				scorecard.FairwayDrive = e.Item.Checked;
			}
			if (e.Item.Index == (int)FullStrokeData.TEE_OFF_CLUB)
			{
				scorecard.TeeOffClub = e.Item.Checked;
			}
			if (e.Item.Index == (int)FullStrokeData.SAND)
			{
				scorecard.SandShots = e.Item.Checked;
			}
			if (e.Item.Index == (int)FullStrokeData.ROUGH)
			{
				scorecard.RoughShots = e.Item.Checked;
			}
			if (e.Item.Index == (int)FullStrokeData.DROPS)
			{
				scorecard.Drops  = e.Item.Checked;
			}
			if (e.Item.Index == (int)FullStrokeData.PUTTS)
			{
				scorecard.Putts  = e.Item.Checked;
			}
			changedSinceSave = true;
		}
		/// <summary>
		/// Switches the scorecard's handicap use to match the check box.
		/// </summary>
		private void HandicapCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			scorecard.UseHandicap = HandicapCheckBox.Checked;
			changedSinceSave = true;
		}
		private void StartDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			changedSinceSave = true;
		}
		private void CommentsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			changedSinceSave = true;
		}
		/// <summary>
		/// Asks for the round-entry help page through the application-wide help event when the
		/// mouse rests on the form.
		/// </summary>
		private void RoundDetails_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
			args.helpFile = "RoundEntry.htm";
			GolfEvents.OnDisplayHelpEvent (this, args);
		}

		private void StrokeInfoListView_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
			args.helpFile = "StrokeInfo.htm";
			GolfEvents.OnDisplayHelpEvent (this, args);
		}
	}
}
