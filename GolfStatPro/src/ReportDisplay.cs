/*
 * Lets the user choose a player or course report, a date range, and a player and course, then
 * writes the report as a PDF in the temp folder and shows it in the embedded browser. The host
 * calls LoadReportForm, which sets the default start date and checks a report-type radio button,
 * whose CheckedChanged handler refills both combo boxes through FillComboData.
 * GenerateButton_Click maps the combo text back to IDs with GetItemID, writes the PDF through
 * PlayerReport or CourseReport, and navigates the browser to it. After that, reportLoaded lets
 * PrintReport print it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ZedGraph;

namespace GolfStatPro
{
	public class ReportDisplay : System.Windows.Forms.Form
	{
		private CGraphing					graphing;
		private Database					db;
		private MainForm.DisplayHelpFunction	DisplayHelp;
		private	COptions					options;
		/// <summary>
		/// False until GenerateButton_Click has run once; gates PrintReport.
		/// </summary>
		private bool						reportLoaded;
		/// <summary>
		/// Lists of CStringIDPair; combo text is matched back to these by string to recover IDs.
		/// </summary>
		private ArrayList					players;
		private ArrayList					courses;

		/// <summary>
		/// Its int values, PLAYER 0 and COURSE 1, are what LoadReportForm compares against.
		/// </summary>
		public enum ReportTypes
		{
			PLAYER,
			COURSE
		}

		private System.Windows.Forms.Button GenerateButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker EndDateTimePicker;
		private System.Windows.Forms.DateTimePicker StartDateTimePicker;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox PlayerComboBox;
		private System.Windows.Forms.Label PlayerLabel;
		private System.Windows.Forms.Label CourseLabel;
		private System.Windows.Forms.ComboBox CourseComboBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton playerReportRadioButton;
		private System.Windows.Forms.RadioButton courseReportRadioButton;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.WebBrowser wbBrowser;

		public ReportDisplay(Database database, MainForm.DisplayHelpFunction helpFn, CGraphing g, ArrayList playersList, ArrayList coursesList, COptions opt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DisplayHelp      = helpFn;
			graphing		 = g;
			players			 = playersList;
			courses			 = coursesList;
			db               = database;
			options			 = opt;

			reportLoaded	  = false;

			// Hidden until a report has been generated; GenerateButton_Click shows it.
			wbBrowser.Visible = false;
		}

		public void ClosePDF()
		{
			// Leaves wbBrowser null, and GenerateButton_Click and PrintReport (once a report is
			// loaded) both use it, so neither may run after this call.
			wbBrowser.Dispose();
			wbBrowser = null;
		}

		public void PrintReport()
		{
			if(reportLoaded)
			{
				wbBrowser.Print();
			}
		}

		/************** Support Functions ***************/

		public static string GetTextForReportType(ReportTypes type)
		{
			switch(type)
			{
				case ReportTypes.PLAYER: return "Player Report";
				case ReportTypes.COURSE: return "Course Report";
				// Reached for an int cast to ReportTypes that matches neither member.
				default:				 return "";
			}
		}

		/************** Initialisation Functions ***************/

		public void LoadReportForm(int reportType)
		{			
			// Setup initial dates and load form for 
			// user to set up report parameters

			StartDateTimePicker.Value = DateTime.Now.AddMonths(-1);

			// Checking a button fires its CheckedChanged handler, which fills the combos; an
			// unknown value, or a button that is already checked, raises no event and leaves the
			// combos as they were.
			switch(reportType)
			{
				case ((int)ReportTypes.PLAYER): playerReportRadioButton.Checked = true;
												break;

				case ((int)ReportTypes.COURSE): courseReportRadioButton.Checked = true;
												break;
				
			}
		}

		private void FillComboData(ReportTypes reportType)
		{
			PlayerComboBox.Items.Clear();
			CourseComboBox.Items.Clear();

			// The other dimension gets the 'all' entry; e.g. a course report lists [All Players]
			// followed by each player, while its course combo holds only real courses.
			if(reportType == ReportTypes.COURSE)
			{
				PlayerComboBox.Items.Add("[All Players]");
			}
			else
			if(reportType == ReportTypes.PLAYER)
			{
				CourseComboBox.Items.Add("[All Courses]");
			}

			foreach(CStringIDPair p in players)
			{
				PlayerComboBox.Items.Add(p.mString);
			}
			// Index 0 is the 'all' entry when one was added, otherwise the first real item; on an
			// empty combo this assignment throws ArgumentOutOfRangeException, so a player report
			// needs at least one player and a course report at least one course.
			PlayerComboBox.SelectedIndex = 0;

			foreach(CStringIDPair c in courses)
			{
				CourseComboBox.Items.Add(c.mString);
			}
			CourseComboBox.SelectedIndex = 0;

		}

		private int GetItemID(ArrayList itemList, ComboBox combo)
		{
			int itemID  = -1;

			// Scans the whole list by display text: with duplicate names the last match's ID wins,
			// and text matching no pair, such as '[All Courses]', leaves -1, which the report
			// creators then receive as the ID.
			foreach(CStringIDPair p in itemList)
			{
				if(p.mString == combo.SelectedItem.ToString())
				{
					itemID = p.mID;
				}
			}

			return itemID;
		}

		private void GenerateButton_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			string fileName = string.Empty;

			// Delete previous files
			TempFiles.EmptyTempFolder();

			// Get chosen player and course
			int playerID = GetItemID(players, PlayerComboBox);
			int courseID = GetItemID(courses, CourseComboBox);

			// Any state other than the player button being checked, including neither being
			// checked, produces a course report.
			if(playerReportRadioButton.Checked==true)
			{
				// Create interim PDF file
				fileName           = TempFiles.GetTempFolder() + TempFiles.GetRandomFilename(".pdf");

				// The player report takes the dates before db, while CourseReport below takes db
				// before the dates, so argument order differs between the two paths.
				PlayerReport.CreatePlayerReport(fileName, playerID,
												courseID, 
												StartDateTimePicker.Value, EndDateTimePicker.Value,
												db, options);
			}
			else
			{
				// Create interim PDF file
				fileName = TempFiles.GetTempFolder() + TempFiles.GetRandomFilename(".pdf");

				CourseReport report = new CourseReport();
				report.CreateCourseReport(fileName, playerID, courseID, db, StartDateTimePicker.Value, EndDateTimePicker.Value, options);
			}
			
			// Display interim PDF
			wbBrowser.Navigate(fileName);
			// Sized to the panel before showing, since the designer gives it 634 x 320 inside a
			// 637 x 333 panel.
			wbBrowser.Size = panel1.Size;
			wbBrowser.Visible = true;
			wbBrowser.Show();

			reportLoaded = true;

			this.Cursor = Cursors.Default;
		}

		private void courseReportRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ReportTypes type;

			// One handler serves both radio buttons and picks the type from the sender's Name, so
			// renaming either control changes this branch. Each run clears both combos first, so
			// when a switch raises the event for both buttons, the last call decides what they
			// hold.
			if(((RadioButton)sender).Name=="courseReportRadioButton")
			{
				type = ReportTypes.COURSE;
			}
			else
			{
				type = ReportTypes.PLAYER;
			}

			FillComboData(type);
		}

		private void ReportDisplay_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
			
			args.helpFile = "Reports.htm";

			GolfEvents.OnDisplayHelpEvent(this, args);
		}

		private void ReportDisplay_Load(object sender, System.EventArgs e)
		{
			// Makes the same help request as hovering, so Reports.htm is requested as soon as the
			// form loads.
			GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
			
			args.helpFile = "Reports.htm";

			GolfEvents.OnDisplayHelpEvent(this, args);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.GenerateButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.EndDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.CourseLabel = new System.Windows.Forms.Label();
			this.CourseComboBox = new System.Windows.Forms.ComboBox();
			this.PlayerLabel = new System.Windows.Forms.Label();
			this.PlayerComboBox = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.wbBrowser = new System.Windows.Forms.WebBrowser();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.courseReportRadioButton = new System.Windows.Forms.RadioButton();
			this.playerReportRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// GenerateButton
			// 
			this.GenerateButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.GenerateButton.Location = new System.Drawing.Point(542, 120);
			this.GenerateButton.Name = "GenerateButton";
			this.GenerateButton.Size = new System.Drawing.Size(82, 23);
			this.GenerateButton.TabIndex = 0;
			this.GenerateButton.Text = "Generate";
			this.GenerateButton.UseVisualStyleBackColor = true;
			this.GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.EndDateTimePicker);
			this.groupBox1.Controls.Add(this.StartDateTimePicker);
			this.groupBox1.Location = new System.Drawing.Point(12, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(223, 130);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Timeframe";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "End Date";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Start Date";
			// 
			// EndDateTimePicker
			// 
			this.EndDateTimePicker.Location = new System.Drawing.Point(16, 89);
			this.EndDateTimePicker.Name = "EndDateTimePicker";
			this.EndDateTimePicker.Size = new System.Drawing.Size(200, 20);
			this.EndDateTimePicker.TabIndex = 1;
			// 
			// StartDateTimePicker
			// 
			this.StartDateTimePicker.Location = new System.Drawing.Point(16, 43);
			this.StartDateTimePicker.Name = "StartDateTimePicker";
			this.StartDateTimePicker.Size = new System.Drawing.Size(200, 20);
			this.StartDateTimePicker.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.CourseLabel);
			this.groupBox2.Controls.Add(this.CourseComboBox);
			this.groupBox2.Controls.Add(this.PlayerLabel);
			this.groupBox2.Controls.Add(this.PlayerComboBox);
			this.groupBox2.Location = new System.Drawing.Point(242, 13);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(144, 130);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Players / Courses";
			// 
			// CourseLabel
			// 
			this.CourseLabel.AutoSize = true;
			this.CourseLabel.Location = new System.Drawing.Point(6, 71);
			this.CourseLabel.Name = "CourseLabel";
			this.CourseLabel.Size = new System.Drawing.Size(40, 13);
			this.CourseLabel.TabIndex = 6;
			this.CourseLabel.Text = "Course";
			// 
			// CourseComboBox
			// 
			this.CourseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CourseComboBox.FormattingEnabled = true;
			this.CourseComboBox.Location = new System.Drawing.Point(6, 88);
			this.CourseComboBox.Name = "CourseComboBox";
			this.CourseComboBox.Size = new System.Drawing.Size(132, 21);
			this.CourseComboBox.TabIndex = 5;
			// 
			// PlayerLabel
			// 
			this.PlayerLabel.AutoSize = true;
			this.PlayerLabel.Location = new System.Drawing.Point(6, 25);
			this.PlayerLabel.Name = "PlayerLabel";
			this.PlayerLabel.Size = new System.Drawing.Size(36, 13);
			this.PlayerLabel.TabIndex = 4;
			this.PlayerLabel.Text = "Player";
			// 
			// PlayerComboBox
			// 
			this.PlayerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PlayerComboBox.FormattingEnabled = true;
			this.PlayerComboBox.Location = new System.Drawing.Point(6, 42);
			this.PlayerComboBox.Name = "PlayerComboBox";
			this.PlayerComboBox.Size = new System.Drawing.Size(132, 21);
			this.PlayerComboBox.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.wbBrowser);
			this.panel1.Location = new System.Drawing.Point(-2, 166);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(637, 333);
			this.panel1.TabIndex = 4;
			// 
			// wbBrowser
			// 
			this.wbBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wbBrowser.Location = new System.Drawing.Point(3, 0);
			this.wbBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbBrowser.Name = "wbBrowser";
			this.wbBrowser.Size = new System.Drawing.Size(634, 320);
			this.wbBrowser.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox3.Controls.Add(this.courseReportRadioButton);
			this.groupBox3.Controls.Add(this.playerReportRadioButton);
			this.groupBox3.Location = new System.Drawing.Point(392, 13);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(144, 130);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Report Type";
			// 
			// courseReportRadioButton
			// 
			this.courseReportRadioButton.AutoSize = true;
			this.courseReportRadioButton.Location = new System.Drawing.Point(19, 63);
			this.courseReportRadioButton.Name = "courseReportRadioButton";
			this.courseReportRadioButton.Size = new System.Drawing.Size(58, 17);
			this.courseReportRadioButton.TabIndex = 1;
			this.courseReportRadioButton.TabStop = true;
			this.courseReportRadioButton.Text = "Course";
			this.courseReportRadioButton.UseVisualStyleBackColor = true;
			this.courseReportRadioButton.CheckedChanged += new System.EventHandler(this.courseReportRadioButton_CheckedChanged);
			// 
			// playerReportRadioButton
			// 
			this.playerReportRadioButton.AutoSize = true;
			this.playerReportRadioButton.Location = new System.Drawing.Point(19, 33);
			this.playerReportRadioButton.Name = "playerReportRadioButton";
			this.playerReportRadioButton.Size = new System.Drawing.Size(54, 17);
			this.playerReportRadioButton.TabIndex = 0;
			this.playerReportRadioButton.TabStop = true;
			this.playerReportRadioButton.Text = "Player";
			this.playerReportRadioButton.UseVisualStyleBackColor = true;
			this.playerReportRadioButton.CheckedChanged += new System.EventHandler(this.courseReportRadioButton_CheckedChanged);
			// 
			// ReportDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(636, 498);
			this.ClientSize = new System.Drawing.Size(636, 498);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.GenerateButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportDisplay";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "ReportOptionsDlg";
			this.Load += new System.EventHandler(this.ReportDisplay_Load);
			this.MouseHover += new System.EventHandler(this.ReportDisplay_MouseHover);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
