/*
 * Builds a club picker with a grid of buttons, one per club definition, in the left group box, and
 * a bag control in the right panel that receives the clubs clicked. The constructor runs a fixed
 * sequence. It builds all 21 definitions with their grid positions, keeps those whose ClubOrder
 * appears in the supplied bag list, hands that subset to a new ClubBagControl, and then creates
 * the buttons. Each button carries its definition in Tag, so a click passes it straight to the bag
 * control. SaveClubSelections returns whatever list the bag control generates, and ClubSelected
 * raises the global club-selection event.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GolfStatPro.Properties;

namespace GolfStatPro
{
	public class ClubSelectionControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Grid layout in pixels inside the group box: buttons are 36 square on a 40 pitch, leaving
		/// a 4-pixel gap; e.g. column 4, row 4 lands at (20+160, 35+160) = (180, 195), whose far
		/// corner (216, 231) still fits the 238 x 274 box.
		/// </summary>
		public const int StartButtonLocationX = 20;
		public const int StartButtonLocationY = 35;
		public const int ClubButtonSize = 36;
		public const int XGap = 40;
		public const int YGap = 40;

		private ArrayList		clubDefs;
		private ClubBagControl	clubBagCtrl;
		/// <summary>
		/// The caller's list, kept by reference and only searched with IndexOf for each
		/// definition's ClubOrder.
		/// </summary>
		private ArrayList		clubsInBag;
		/// <summary>
		/// Subset of clubDefs, in clubDefs order, that seeds the bag control.
		/// </summary>
		private ArrayList		selClubDefs;
		private bool			singleSelMode;
		private System.Windows.Forms.GroupBox gbAvailableClubs;
		private System.Windows.Forms.Panel pnlClubBag;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must come first because it creates the panel and group box used
		/// later, and the load steps depend on each other in this order: definitions, then the
		/// filtered subset built from them, then the bag built from that subset.
		/// </summary>
		public ClubSelectionControl(ArrayList bagClubs, bool singleSelectionMode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			singleSelMode = singleSelectionMode;

			clubsInBag = bagClubs;

			LoadClubDefinitions();

			PopulateSelectedClubsList();

			LoadClubBag();

			PopulateClubsList();
		}

		private void clubButton_Click(object sender, System.EventArgs e)
		{
			CClubDefinitions clubDef = (CClubDefinitions)((Button)sender).Tag;

			clubBagCtrl.AddClubToBag(clubDef);
		}

		/// <summary>
		/// Raises the event with whatever ID it is given; the ID is not checked against the
		/// definitions.
		/// </summary>
		public void ClubSelected(int clubID)
		{
			// Fire off an event telling anyone who is listening, that a club
			// was selected to hit with

			GolfEvents.ClubSelectionMadeEventArgs args = new GolfEvents.ClubSelectionMadeEventArgs();

			args.clubID = clubID;

			GolfEvents.OnClubSelectionMadeEvent(this, args);
		}

		public ArrayList SaveClubSelections()
		{
			return clubBagCtrl.GenerateClubsList();
		}

		private void PopulateSelectedClubsList()
		{
			// Create a list of club defintitions for the clubs that
			// are stored in the user's bag.

			selClubDefs = new ArrayList();

			foreach(CClubDefinitions clubDef in clubDefs)
			{
				// IndexOf compares with Equals, so an entry matches only if it equals ClubOrder in
				// both value and type; e.g. a bag list holding 0 and 20 selects the first and last
				// definitions. Duplicates in the bag list still add each definition at most once,
				// because the loop runs over clubDefs.
				if(clubsInBag.IndexOf(clubDef.ClubOrder)!=-1)
				{
					selClubDefs.Add(clubDef);
				}
			}
		}

		private void LoadClubDefinitions()
		{
			// Define all club definitions

			int startX = StartButtonLocationX;
			int startY = StartButtonLocationY;

			clubDefs = new ArrayList();

			// X is startX plus XGap times the column and Y is startY plus YGap times the row; rows
			// hold five, three, five, five and three buttons, and only the last definition passes
			// true as the final argument.
			clubDefs.Add(new CClubDefinitions(0,  new Bitmap(Resources._1Wood),	startX,				startY,			false));
			clubDefs.Add(new CClubDefinitions(1,  new Bitmap(Resources._2Wood),     startX + XGap,		startY,			false));
			clubDefs.Add(new CClubDefinitions(2,  new Bitmap(Resources._3Wood),   	startX + XGap * 2,	startY,			false));
			clubDefs.Add(new CClubDefinitions(3,  new Bitmap(Resources._4Wood),   	startX + XGap * 3,	startY,			false));
			clubDefs.Add(new CClubDefinitions(4,  new Bitmap(Resources._5Wood),   	startX + XGap * 4,	startY,			false));
			clubDefs.Add(new CClubDefinitions(5,  new Bitmap(Resources._7Wood),   	startX,				startY + YGap,	false));
			clubDefs.Add(new CClubDefinitions(6,  new Bitmap(Resources._9Wood),   	startX + XGap,		startY + YGap,	false));
			clubDefs.Add(new CClubDefinitions(7,  new Bitmap(Resources._11Wood),  	startX + XGap * 2,	startY + YGap,	false));
			clubDefs.Add(new CClubDefinitions(8,  new Bitmap(Resources._1Iron),  	startX,				startY + YGap*2,false));
			clubDefs.Add(new CClubDefinitions(9,  new Bitmap(Resources._2Iron),  	startX + XGap,		startY + YGap*2,false));
			clubDefs.Add(new CClubDefinitions(10, new Bitmap(Resources._3Iron), 	startX + XGap * 2,	startY + YGap*2,false));
			clubDefs.Add(new CClubDefinitions(11, new Bitmap(Resources._4Iron), 	startX + XGap * 3,	startY + YGap*2,false));
			clubDefs.Add(new CClubDefinitions(12, new Bitmap(Resources._5Iron), 	startX + XGap * 4,	startY + YGap*2,false));
			clubDefs.Add(new CClubDefinitions(13, new Bitmap(Resources._6Iron),  	startX,				startY + YGap*3,false));
			clubDefs.Add(new CClubDefinitions(14, new Bitmap(Resources._7Iron),  	startX + XGap,		startY + YGap*3,false));
			clubDefs.Add(new CClubDefinitions(15, new Bitmap(Resources._8Iron), 	startX + XGap * 2,	startY + YGap*3,false));
			clubDefs.Add(new CClubDefinitions(16, new Bitmap(Resources._9Iron), 	startX + XGap * 3,	startY + YGap*3,false));
			clubDefs.Add(new CClubDefinitions(17, new Bitmap(Resources.PWedge),  	startX + XGap * 4,	startY + YGap*3,false));
			clubDefs.Add(new CClubDefinitions(18, new Bitmap(Resources.SWedge),  	startX,				startY + YGap*4,false));
			clubDefs.Add(new CClubDefinitions(19, new Bitmap(Resources.LWedge), 	startX + XGap,		startY + YGap*4,false));
			clubDefs.Add(new CClubDefinitions(20, new Bitmap(Resources.PutterBase), startX + XGap * 2,	startY + YGap*4,true));
		}

		private void LoadClubBag()
		{
			// Must follow PopulateSelectedClubsList, since selClubDefs is assigned only there;
			// this control is passed as the third argument.
			clubBagCtrl = new ClubBagControl(selClubDefs, singleSelMode, this);

			pnlClubBag.Controls.Add(clubBagCtrl);
		}

		private void PopulateClubsList()
		{
			// Create a button representing each of our blank clubs
			foreach(CClubDefinitions clubDef in clubDefs)
			{
				AddClubButton(clubDef);
			}
		}

		private void AddClubButton(CClubDefinitions cDef)
		{
			Button btn = new Button();

			btn.Image = cDef.ClubImage;
			// ClubOrder indexes Constants.ClubStrings directly, so every definition's order must
			// be a valid index into that array.
			btn.Text = Constants.ClubStrings[cDef.ClubOrder];
			btn.Location = new Point(cDef.PosX, cDef.PosY);
			btn.Size = new Size(ClubButtonSize, ClubButtonSize);
			btn.BackColor = Color.Transparent;
			btn.FlatStyle = FlatStyle.Flat;
			// clubButton_Click reads the definition back from Tag, so the cast there depends on
			// this assignment.
			btn.Tag = cDef;

			btn.Click += new System.EventHandler(this.clubButton_Click);

			gbAvailableClubs.Controls.Add(btn);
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
            this.gbAvailableClubs = new System.Windows.Forms.GroupBox();
            this.pnlClubBag = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // gbAvailableClubs
            // 
            this.gbAvailableClubs.Location = new System.Drawing.Point(0, 0);
            this.gbAvailableClubs.Name = "gbAvailableClubs";
            this.gbAvailableClubs.Size = new System.Drawing.Size(238, 274);
            this.gbAvailableClubs.TabIndex = 1;
            this.gbAvailableClubs.TabStop = false;
            this.gbAvailableClubs.Text = "Available Clubs";
            // 
            // pnlClubBag
            // 
            this.pnlClubBag.Location = new System.Drawing.Point(244, 0);
            this.pnlClubBag.Name = "pnlClubBag";
            this.pnlClubBag.Size = new System.Drawing.Size(228, 274);
            this.pnlClubBag.TabIndex = 2;
            // 
            // ClubSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlClubBag);
            this.Controls.Add(this.gbAvailableClubs);
            this.Name = "ClubSelectionControl";
            this.Size = new System.Drawing.Size(472, 274);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
